/*
 * Horizontal direction of input or movement: none, left or right.
 */
namespace PlatformBase
{
    public enum EHor
    {
        None,
        Left,
        Right
    }
}
