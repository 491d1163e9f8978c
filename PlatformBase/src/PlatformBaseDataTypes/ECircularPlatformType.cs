namespace PlatformBaseDataTypes
{
    /// <summary>
    /// Type of a circular mover; Clockwise turns one way and every other type the other way.
    /// </summary>
    public enum ECircularPlatformType
    {
        Clockwise,
        Type0,
        Type1
    }
}
