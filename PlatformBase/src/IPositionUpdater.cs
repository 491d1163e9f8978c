/*
 * Updatable that owns a position, pushes it back from a Collidable on each side of a collision,
 * and decides whether a downward collision is accepted.
 */
using Microsoft.Xna.Framework;

namespace PlatformBase
{
    public interface IPositionUpdater : Base.IUpdatable
    {
        Vector2 GetPosition();
        void SetPosition(Vector2 a_position);
        void RightRepulse(Collidable a_collidable);
        void LeftRepulse(Collidable a_collidable);
        void UpRepulse(Collidable a_collidable);
        void DownRepulse(Collidable a_collidable, bool handlePosition);
        bool AcceptDownCollision(bool a_resolveOnlyDownCollision);
    }
}
