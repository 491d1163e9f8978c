/*
 * Swings a rotating actor back and forth between just above zero and a quarter turn (π/2 radians),
 * pausing about half a second at each end. Update adds speed × elapsed seconds to the rotation,
 * clamps it at either limit, reverses the speed and starts the pause. While paused, Update returns
 * false and leaves the rotation alone.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace PlatformBase
{
    public class DrawBridge : RotationActor
    {
        bool m_isStopped;
        int m_sinceStopMs;

        public DrawBridge(ContentManager content, string pictureName, string collisionName, ClusterSet clusterSet, Collider a_collider, float a_speed, int a_rotationCenterX, int a_rotationCenterY)
            : base(content, pictureName, collisionName, clusterSet, a_collider, a_speed, a_rotationCenterX, a_rotationCenterY)
        {
            m_isStopped = false;
            this.Rotation = 0.001f;
        }

        public override bool Update(GameTime gameTime)
        {
            float millisecondsElapsed = (float)gameTime.ElapsedGameTime.TotalMilliseconds;

            if (m_isStopped == true)
            {
                this.m_sinceStopMs += (int)gameTime.ElapsedGameTime.TotalMilliseconds;
                // The pause adds elapsed milliseconds truncated to int. Once the total passes 500,
                // the same update goes on to move the bridge.
                if (this.m_sinceStopMs > 500)
                {
                    this.m_isStopped = false;
                }
                else
                {
                    return false;
                }
            }

            // Update the Rotation 
            this.Rotation = this.Rotation + millisecondsElapsed * this.m_speed / 1000;

            // see if rotation has passed customized rotations
            if (this.Rotation > (float)(Math.PI / 2))
            {
                this.Rotation = (float)(Math.PI / 2);
                this.m_isStopped = true;
                this.m_sinceStopMs = 0;
                this.m_speed = -this.m_speed;
            }
            // The lower clamp is 0.00001, below the 0.001 set in the constructor, so the closed
            // rest angle differs from the starting one.
            if (this.Rotation < 0.00001f)
            {
                this.Rotation = 0.00001f;
                this.m_isStopped = true;
                this.m_sinceStopMs = 0;
                this.m_speed = -this.m_speed;
            }

            return true;
        }
    }
}
