namespace Base
{
    /// <summary>
    /// Animates the visibility of a Drawable.
    /// </summary>
    public interface IVisibilityUpdater : IUpdatable
    {
        bool GetVisibility();
        void SetVisibility(bool a_visible);
    }
}
