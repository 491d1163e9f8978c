/*
 * Directions a collision can come from, with None for no collision.
 */
namespace PlatformBase
{
    public enum ECollisionDirection
    {
        None,
        Up,
        Down,
        Right,
        Left
    }
}
