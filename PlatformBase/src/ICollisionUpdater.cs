/*
 * Updatable that hands out its CollisionStruct by return or out parameter, and accepts a new one.
 */
using Microsoft.Xna.Framework;

namespace PlatformBase
{
    public interface ICollisionUpdater : Base.IUpdatable
    {
        CollisionStruct GetCollisionStruct();
        void GrabCollisionStruct(out CollisionStruct a_collisionStruct);
        void SetCollisionStruct(CollisionStruct a_collisionStruct);
    }
}
