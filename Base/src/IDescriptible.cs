namespace Base
{
    /// <summary>
    /// Object that can carry a context menu; the nearer layer wins.
    /// </summary>
    public interface IDescriptible
    {
        int GetLayer();
    }
}
