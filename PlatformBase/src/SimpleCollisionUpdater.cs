/*
 * A box overlap test between the current collidable and collider, using the sizes of their
 * collision textures. A hit is reported with the normal collision colour and no direction,
 * whatever the pixels contain.
 */
using Microsoft.Xna.Framework;

namespace PlatformBase
{
    public class SimpleCollisionUpdater : BaseCollisionUpdater
    {
        public SimpleCollisionUpdater(Collidable a_collidable, Collider a_collider) :
        base(a_collidable, a_collider)
        { }

        public override bool Update(GameTime gameTime)
        {
            Point collidableWorldPosition = CurrentCollidable.WorldPosition;
            Point colliderWorldPosition = CurrentCollider.WorldPosition;

            // The collidable overlaps when its top-left lies within these inclusive bounds. For a
            // 20 by 20 collider at (100, 100) and a 10 by 10 collidable, X may run from 90 to 120,
            // so edges that only touch count.
            int minSquareCollisionX = colliderWorldPosition.X - CurrentCollidable.CollisionTex.Width;
            int minSquareCollisionY = colliderWorldPosition.Y - CurrentCollidable.CollisionTex.Height;
            // Both objects need a collision texture; unlike the outline test, this one does not
            // fall back to the picture.
            int maxSquareCollisionX = colliderWorldPosition.X + CurrentCollider.CollisionTex.Width;
            int maxSquareCollisionY = colliderWorldPosition.Y + CurrentCollider.CollisionTex.Height;

            CollisionStruct collisionStruct = new CollisionStruct();
            collisionStruct.Reset();
            CurrentCollisionStruct = collisionStruct;

            if (collidableWorldPosition.X >= minSquareCollisionX &&
               collidableWorldPosition.X <= maxSquareCollisionX &&
               collidableWorldPosition.Y >= minSquareCollisionY &&
               collidableWorldPosition.Y <= maxSquareCollisionY)
            {
                collisionStruct.Set(true, CurrentCollidable, ECollisionDirection.None, ref Collidable.NormalCollisionColor);
                collisionStruct.SetHit(CurrentCollisionStruct.Hit);
                CurrentCollisionStruct = collisionStruct;
            }

            return CurrentCollisionStruct.Collide;
        }
    }
}
