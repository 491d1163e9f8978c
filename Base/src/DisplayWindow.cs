namespace Base
{
    /// <summary>
    /// Maps level coordinates to the screen. The level and the back buffer are both 1280x720, so
    /// the mapping is the identity and holds no data.
    /// </summary>
    public class DisplayWindow
    {
    }
}
