/*
 * Tests a rotating collidable against a collider's rectangle. The constructor samples every second
 * pixel of the collidable's collision texture and keeps the hit-colored points, stored relative to
 * the rotation center. Each Update rotates those points by the current rotation, moves them into
 * world space, and reports a hit on the first one inside the collider's texture bounds. The result
 * goes into CurrentCollisionStruct, which is reset at the start of each update.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace PlatformBase
{
    public class RotationCollisionUpdater : BaseCollisionUpdater
    {
        List<Point> m_hitPixelList;

        public RotationCollisionUpdater(Collidable a_collidable, Collider a_collider)
            : base(a_collidable, a_collider)
        {
            this.m_hitPixelList = new List<Point>();
            Point position = Point.Zero;
            Color[] currentCollisionColorArray = this.CurrentCollidable.CollisionColorArray;
            // Stepping by 2 on both axes checks a quarter of the pixels.
            for (int x = 0; x < this.CurrentCollidable.CollisionTex.Width; x+=2)
            {
                for (int y = 0; y < this.CurrentCollidable.CollisionTex.Height; y+=2)
                {
                    // The color array is row-major: the index is y × width + x.
                    Color c = currentCollisionColorArray[y * this.CurrentCollidable.CollisionTex.Width + x];
                    if (c == Collidable.HitCollisionColor)
                    {
                        position.X = x - this.CurrentCollidable.RotationCenter.X;
                        position.Y = y - this.CurrentCollidable.RotationCenter.Y;
                        this.m_hitPixelList.Add(position);
                    }
                }
            }
        }

        public override bool Update(GameTime gameTime)
        {
            CollisionStruct collisionStruct = new CollisionStruct();
            collisionStruct.Reset();
            this.CurrentCollisionStruct = collisionStruct;

            Point currentWorldPosition = this.CurrentCollidable.WorldPosition;
            Point colliderWorldPosition = this.CurrentCollider.WorldPosition;
            int x = colliderWorldPosition.X;
            int y = colliderWorldPosition.Y;
            // right and bottom are the collider's edges in world coordinates, and the bounds
            // test is inclusive on both sides.
            int right = colliderWorldPosition.X + this.CurrentCollider.CollisionTex.Width;
            int bottom = colliderWorldPosition.Y + this.CurrentCollider.CollisionTex.Height;

            float cosRotation = (float)Math.Cos(this.CurrentCollidable.Rotation);
            float sinRotation = (float)Math.Sin(this.CurrentCollidable.Rotation);
            Vector2 position = Vector2.Zero;
            foreach (Point hitPixelPoint in this.m_hitPixelList)
            {
                // This is a 2D rotation about the center. With rotation π/2 (cos 0, sin 1), the
                // point (10, 0) maps to 10 pixels below the collidable's world position, at (0,
                // 10).
                position.X = currentWorldPosition.X + hitPixelPoint.X * cosRotation - hitPixelPoint.Y * sinRotation;
                position.Y = currentWorldPosition.Y + hitPixelPoint.X * sinRotation + hitPixelPoint.Y * cosRotation;
                if (position.X >= x && position.X <= right && position.Y >= y && position.Y <= bottom)
                {
                    {
                        // Stops at the first point found inside. The direction is left as None,
                        // and the hit color is the collidable's hit color.
                        collisionStruct.Set(true, this.CurrentCollidable, ECollisionDirection.None, ref Collidable.HitCollisionColor);
                        collisionStruct.SetHit(true);
                        this.CurrentCollisionStruct = collisionStruct;
                        return this.CurrentCollisionStruct.Collide;
                    }
                }
            }

            return false;
        }
    }
}
