namespace PlatformanceBase
{
    /// <summary>
    /// Gives the completion a game starts from.
    /// </summary>
    public abstract class PlatformanceCompletionEnumCreator
    {
        public abstract PlatformanceCompletionEnum Create();
    }
}
