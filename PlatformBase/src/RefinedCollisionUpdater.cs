/*
 * Pixel-level collision between one collider and one collidable: each Update tests the collider's
 * edge-pixel rows against the collidable's collision color map and records the last matching side
 * in a fresh CollisionStruct. When repulsion is on, a matching side asks the collider's position
 * updater to push it back and flags the collider as colliding. The down row is always tested; with
 * ResolveOnlyDownCollision set it is the only one. Update returns whether any side matched.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

using Base;

namespace PlatformBase
{
    public class RefinedCollisionUpdater : BaseCollisionUpdater
    {
        /// <summary>
        /// Whether matching sides push the collider back; fixed at construction.
        /// </summary>
        bool m_repulse;
        /// <summary>
        /// When true only the down row is tested; the value is also handed to the position
        /// updater's AcceptDownCollision.
        /// </summary>
        bool m_resolveOnlyDownCollision;

        public RefinedCollisionUpdater(Collidable a_collidable, Collider a_collider, bool a_repulse) : base(a_collidable, a_collider)
        {
            m_repulse = a_repulse;
            m_resolveOnlyDownCollision = false;
        }

        public override bool Update(GameTime gameTime)
        {
            Point worldPosition = CurrentCollidable.WorldPosition;
            Color[] collisionColorArray = CurrentCollidable.CollisionColorArray;
            int width = CurrentCollidable.CollisionTex.Width;
            int height = CurrentCollidable.CollisionTex.Height;

            // A fresh struct each Update, so no result carries over from the previous frame; Reset
            // gives default gravity and clears the hit flag.
            CollisionStruct currentCollisionStruct = new CollisionStruct();
            currentCollisionStruct.Reset();
            CurrentCollisionStruct = currentCollisionStruct;

            Collide(worldPosition, collisionColorArray, width, height);

            // True only when some row matched, since Collide replaces the struct only with one
            // whose Collide is true.
            return CurrentCollisionStruct.Collide;
        }

        public bool Repulse
        {
            get { return m_repulse; }
        }

        public bool ResolveOnlyDownCollision
        {
            get { return m_resolveOnlyDownCollision; }
            set { m_resolveOnlyDownCollision = value; }
        }

        /// <summary>
        /// Sides are tested right, left, up, down, and each match replaces the struct, so the last
        /// matching side wins: if right and down both match, Direction ends as Down. The hit flag
        /// is copied forward each time so a hit found on an earlier side survives.
        /// </summary>
        void Collide(Point a_collidableWorldPosition, Color[] a_collidableCollisionColorArray, int width, int height)
        {
            // Passed by ref through every row test, so it ends up holding the last in-bounds pixel
            // color read.
            Color collisionColor = Color.Transparent;

            if (!ResolveOnlyDownCollision)
            {
                if (HandleCollisionRowRight(a_collidableWorldPosition, a_collidableCollisionColorArray, width, height, ref collisionColor))
                {
                    CollisionStruct cs = new CollisionStruct();
                    cs.Set(true, CurrentCollidable, ECollisionDirection.Right, ref collisionColor);
                    cs.SetHit(CurrentCollisionStruct.Hit);
                    CurrentCollisionStruct = cs;
                }
                if (HandleCollisionRowLeft(a_collidableWorldPosition, a_collidableCollisionColorArray, width, height, ref collisionColor))
                {
                    CollisionStruct cs = new CollisionStruct();
                    cs.Set(true, CurrentCollidable, ECollisionDirection.Left, ref collisionColor);
                    cs.SetHit(CurrentCollisionStruct.Hit);
                    CurrentCollisionStruct = cs;
                }
                if (HandleCollisionRowUp(a_collidableWorldPosition, a_collidableCollisionColorArray, width, height, ref collisionColor))
                {
                    CollisionStruct cs = new CollisionStruct();
                    cs.Set(true, CurrentCollidable, ECollisionDirection.Up, ref collisionColor);
                    cs.SetHit(CurrentCollisionStruct.Hit);
                    CurrentCollisionStruct = cs;
                }
            }
            //if the object repulse only by down, during a down update, it will be repulse by down.
            if (HandleCollisionRowDown(a_collidableWorldPosition, a_collidableCollisionColorArray, width, height, ref collisionColor))
            {
                CollisionStruct cs = new CollisionStruct();
                cs.Set(true, CurrentCollidable, ECollisionDirection.Down, ref collisionColor);
                cs.SetHit(CurrentCollisionStruct.Hit);
                CurrentCollisionStruct = cs;
            }
        }

        /// <summary>
        /// Returns whether the up row touched the collidable; on a touch with repulsion on, the
        /// position updater, if any, repulses the collider, and the collider is flagged as
        /// colliding even without a position updater.
        /// </summary>
        public bool HandleCollisionRowUp(Point a_collidableWorldPosition, Color[] a_collidableCollisionColorArray, int width, int height, ref Color collisionColor)
        {
            bool newCollision = TestCollisionRow(a_collidableWorldPosition, a_collidableCollisionColorArray, width, height, CurrentCollider.RowUp, ref collisionColor);

            if (newCollision && Repulse)
            {
                if (CurrentCollider.PositionUpdater != null)
                {
                    CurrentCollider.PositionUpdater.UpRepulse(CurrentCollidable);
                }
                //current position can be zero after the repulse
                CurrentCollider.IsColliding = true;
            }

            return newCollision;
        }

        /// <summary>
        /// Same pattern as the up row, using RowRight and RightRepulse.
        /// </summary>
        public bool HandleCollisionRowRight(Point a_collidableWorldPosition, Color[] a_collidableCollisionColorArray, int width, int height, ref Color collisionColor)
        {
            bool newCollision = TestCollisionRow(a_collidableWorldPosition, a_collidableCollisionColorArray, width, height, CurrentCollider.RowRight, ref collisionColor);

            if (newCollision && Repulse)
            {
                if (CurrentCollider.PositionUpdater != null)
                {
                    CurrentCollider.PositionUpdater.RightRepulse(CurrentCollidable);
                }
                //current position can be zero after the repulse
                CurrentCollider.IsColliding = true;
            }
            return newCollision;
        }

        /// <summary>
        /// Same pattern as the up row, using RowLeft and LeftRepulse.
        /// </summary>
        public bool HandleCollisionRowLeft(Point a_collidableWorldPosition, Color[] a_collidableCollisionColorArray, int width, int height, ref Color collisionColor)
        {
            bool newCollision = TestCollisionRow(a_collidableWorldPosition, a_collidableCollisionColorArray, width, height, CurrentCollider.RowLeft, ref collisionColor);

            if (newCollision && Repulse)
            {
                if (CurrentCollider.PositionUpdater != null)
                {
                    CurrentCollider.PositionUpdater.LeftRepulse(CurrentCollidable);
                }
                //current position can be zero after the repulse
                CurrentCollider.IsColliding = true;
            }
            return newCollision;
        }

        /// <summary>
        /// Unlike the other sides, the collider is flagged as colliding only when a position
        /// updater exists and accepts the down collision under the current ResolveOnlyDownCollision
        /// value. The repulse is told whether the color read differs from the anchor color.
        /// </summary>
        public bool HandleCollisionRowDown(Point a_collidableWorldPosition, Color[] a_collidableCollisionColorArray, int width, int height, ref Color collisionColor)
        {
            bool newCollision = TestCollisionRow(a_collidableWorldPosition, a_collidableCollisionColorArray, width, height, CurrentCollider.RowDown, ref collisionColor);

            if (newCollision && Repulse)
            {
                IPositionUpdater positionUpdater = CurrentCollider.PositionUpdater;
                if (positionUpdater != null && positionUpdater.AcceptDownCollision(m_resolveOnlyDownCollision))
                {
                    positionUpdater.DownRepulse(CurrentCollidable, collisionColor != Collidable.AnchorColor);
                    //current position can be zero after the repulse
                    CurrentCollider.IsColliding = true;
                }
            }
            return newCollision;
        }

        /// <summary>
        /// Tests every other entry of the row, offset by the collider's world position, against the
        /// collidable's bounds, skipping pixels outside. A normal-color pixel marks a collision but
        /// the scan goes on; a hit-color pixel sets Hit and returns at once; an anchor or water
        /// pixel returns true at once without setting Hit; other colors are ignored. Since every
        /// in-bounds pixel overwrites collisionColor, after a normal-color match it may hold a
        /// later pixel's color.
        /// </summary>
        public bool TestCollisionRow(Point a_collidableWorldPosition, Color[] a_collidableCollisionColorArray, int width, int height, Point[] a_rowPixelList, ref Color collisionColor)
        {
            Point colliderWorldPosition = CurrentCollider.WorldPosition;
            Point pixelToTest = Point.Zero;
            Point pixelIndexInLocalArray = Point.Zero;
            bool collision = false;
            int i = 0;
            foreach (Point pixel in a_rowPixelList)
            {
                // i counts every entry, so only even positions are tested: a 10-point row tests 5
                // pixels.
                if (i++ % 2 == 0)
                {
                    pixelToTest.X = colliderWorldPosition.X + pixel.X;
                    pixelToTest.Y = colliderWorldPosition.Y + pixel.Y;
                    // verify if the pixel is in the collidable mapping
                    if (pixelToTest.X >= a_collidableWorldPosition.X && pixelToTest.X < (a_collidableWorldPosition.X + width) &&
                        pixelToTest.Y >= a_collidableWorldPosition.Y && pixelToTest.Y < (a_collidableWorldPosition.Y + height))
                    {
                        //calculate the pixel index in the a_collidableCollisionColorArray
                        pixelIndexInLocalArray.X = pixelToTest.X - a_collidableWorldPosition.X;
                        pixelIndexInLocalArray.Y = pixelToTest.Y - a_collidableWorldPosition.Y;
                        //get the color to see if the pixel is not transparent

                        collisionColor = a_collidableCollisionColorArray[pixelIndexInLocalArray.Y * width + pixelIndexInLocalArray.X];
                        if (collisionColor == Collidable.NormalCollisionColor)
                        {
                            collision = true;
                        }
                        else if (collisionColor == Collidable.HitCollisionColor)
                        {
                            // Set on the current struct, which Collide then copies into the struct
                            // that replaces it.
                            CurrentCollisionStruct.SetHit(true);
                            return true;
                        }
                        else if (collisionColor == Collidable.AnchorColor || collisionColor == Collidable.WaterColor)
                        {
                            return true;
                        }
                    }
                }
            }
            return collision;
        }
    }
}
