namespace Base
{
    /// <summary>
    /// Frame rate of the game; each value is its number of frames per second.
    /// </summary>
    public enum EFps
    {
        FPS30 = 30
    }
}
