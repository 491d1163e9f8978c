/*
 * A pixel collision test between the outline of the current collider and the collision mask of the
 * current collidable. Update resets the collision result and takes the mask size from the
 * collision texture or, when there is none, from the picture. It then calls Collide, which maps
 * each outline pixel into the collidable's mask. The search stops at the first pixel whose mask
 * colour is one of three collision colours.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace PlatformBase
{
    public class OutlineCollisionUpdater : BaseCollisionUpdater
    {
        public OutlineCollisionUpdater(Collidable a_collidable)
            : base(a_collidable,
                   null)//cts when collider was already tested, there is no point to update it
        { }

        //interface icollisionupdater
        public override bool Update(GameTime gameTime)
        {
            Point collidableWorldPosition   = CurrentCollidable.WorldPosition;
            Color[] collidableColorCollMask = CurrentCollidable.CollisionColorArray;
            // The mask array is indexed with this width, so it must have the dimensions of
            // whichever texture is chosen here.
            int collidableTextureWidth      = null == CurrentCollidable.CollisionTex ? CurrentCollidable.PictureTex.Width  : CurrentCollidable.CollisionTex.Width; 
            int collidableTextureHeight     = null == CurrentCollidable.CollisionTex ? CurrentCollidable.PictureTex.Height : CurrentCollidable.CollisionTex.Height;

            //collision check
            CollisionStruct collisionStruct = new CollisionStruct();
            collisionStruct.Reset();
            // Collide writes a new struct only on a hit, so this reset is what leaves Collide
            // false when nothing touches.
            CurrentCollisionStruct = collisionStruct;
            Collide(collidableWorldPosition, collidableColorCollMask, collidableTextureWidth, collidableTextureHeight);
            return CurrentCollisionStruct.Collide; 
        }

        /// <summary>
        /// When called on its own, the result stays whatever CurrentCollisionStruct held if no
        /// outline pixel matches.
        /// </summary>
        public void Collide(Point a_collidableWorldPosition, Color[] a_collidableCollisionColorArray, int width, int height)
        {
            Point colliderTopLeftPoint = CurrentCollider.WorldPosition;
            List<Point> outlinePixelList = CurrentCollider.OutlinePixelList;

            Point absolutePoint = Point.Zero;
            Point maskPoint = Point.Zero;
            foreach (Point outlinePoint in outlinePixelList)
            {
                //get absolute point
                absolutePoint.X = colliderTopLeftPoint.X + outlinePoint.X;
                absolutePoint.Y = colliderTopLeftPoint.Y + outlinePoint.Y;

                //test if the point is in the texture area
                if (absolutePoint.X >= a_collidableWorldPosition.X &&
                   absolutePoint.X < a_collidableWorldPosition.X + width &&
                   absolutePoint.Y >= a_collidableWorldPosition.Y &&
                   absolutePoint.Y < a_collidableWorldPosition.Y + height)
                {
                    //transform point to draw color array reference
                    maskPoint.X = absolutePoint.X - a_collidableWorldPosition.X;
                    maskPoint.Y = absolutePoint.Y - a_collidableWorldPosition.Y;

                    // Example: a collider at (10, 20) with outline point (3, 4) gives (13, 24).
                    // For a collidable at (12, 22) with width 8 this maps to mask point (1, 2) and
                    // index 17.
                    Color posColor = a_collidableCollisionColorArray[(maskPoint.Y) * width + maskPoint.X];
                    if (posColor == Collidable.NormalCollisionColor
                        || posColor == Collidable.HitCollisionColor
                        || posColor == Collidable.AnchorColor)//note : save same reference (with another handling method adapted to each, when update on collider will be needed)
                    {
                        // The first matching pixel ends the search, so the result carries that
                        // pixel's colour and no direction; the hit value of the current struct is
                        // carried over.
                        CurrentCollider.IsColliding = true;
                        CollisionStruct collisionStruct = new CollisionStruct();
                        collisionStruct.Set(true, CurrentCollidable, ECollisionDirection.None, ref posColor);
                        collisionStruct.SetHit(CurrentCollisionStruct.Hit);
                        CurrentCollisionStruct = collisionStruct;
                        return;
                    }
                }
            }
        }
    }
}
