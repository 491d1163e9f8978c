/*
 * Reacts to the A button for a collider and its collision data, optionally with a value, and says
 * whether a press counts only after release.
 */
using Microsoft.Xna.Framework;
using Base;

namespace PlatformBase
{
    public interface IInputHandler
    {
        void HandleAPressed(Collider a_collider, CollisionStruct collisionStruct);
        void HandleAPressed(Collider a_collider, CollisionStruct collisionStruct, float a_value);
        bool OnlyResolveAButtonIfHasBeenReleased();
    }
}
