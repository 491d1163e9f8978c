/*
 * Vertical direction of input or movement: none, down or up.
 */
namespace PlatformBase
{
    public enum EVert
    {
        None,
        Down,
        Up
    }
}
