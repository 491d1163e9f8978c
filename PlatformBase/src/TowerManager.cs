/*
 * Runs a vertical tower of two alternating springs inside a rectangle. The constructor parents
 * both springs and an optional bullet to a hidden placeholder at the tower's corner, then Reset
 * places the springs at fixed heights. When a spring reports contact, the other spring moves two
 * heights above it. It keeps its own X, or with random X on, takes a random X that does not
 * overlap the touched spring, so the pair leapfrogs upward. Contacts from springs with a negative
 * local Y are ignored.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace PlatformBase
{
    public class TowerManager
    {
	    protected Rectangle m_towerRect;

	    protected int m_height;
	    protected float m_jumpSpeed;

        protected TowerSpring m_firstSpring;
        protected TowerSpring m_secondSpring;

        protected int m_springWidth;

        protected Random m_random;
        protected float m_offsetX;
        protected bool m_randomX;

        public TowerManager(ContentManager a_content, ClusterSet a_clusterSet, Collider a_collider, Rectangle a_towerRect, int a_height, float a_jumpSpeed, TowerSpring a_firstSpring, TowerSpring a_secondSpring, TowerBullet a_towerBullet, float a_offsetX, bool a_randomX)
        {
            this.m_towerRect = a_towerRect;
            this.m_height = a_height;
            this.m_jumpSpeed = a_jumpSpeed;
            this.m_firstSpring = a_firstSpring;
            this.m_secondSpring = a_secondSpring;
            this.m_springWidth = a_firstSpring.PictureTex.Width; // all springs have the same size
            this.m_offsetX = a_offsetX;
            this.m_randomX = a_randomX;

            this.m_random = new Random(DateTime.Now.Millisecond);

            // build the placeholder (to activate/deactivate the tower)
            Movable placeholder = new Movable(a_content, (string)null);
            placeholder.LocalPosition = new Vector2(a_towerRect.X, a_towerRect.Y);
            placeholder.Visible = false;

            // build the springs
            this.m_firstSpring.Parent = placeholder;
            this.m_secondSpring.Parent = placeholder;
            if (a_towerBullet != null)
            {
                a_towerBullet.Parent = placeholder;
                // The bullet sits 10 pixels above the tower's bottom edge, in placeholder
                // coordinates.
                a_towerBullet.LocalPosition = new Vector2(0, a_towerRect.Height - 10);
            }

            this.Reset();
        }

        public virtual void Reset()
        {
            // Example: width 300, height 600 and m_height 100 put the first spring at (200, 500)
            // and the second at (50, 300), two heights apart.
            this.m_firstSpring.LocalPosition = new Vector2(2f * m_towerRect.Width / 3f, m_towerRect.Height - m_height);
            this.m_secondSpring.LocalPosition = new Vector2(m_towerRect.Width / 6f, m_towerRect.Height - 3 * m_height);
	    }

        public virtual void HandleSpringContact(TowerSpring a_towerSpring)
        {
            if (a_towerSpring.LocalPosition.Y < 0)
            {
                return;
            }

            TowerSpring spring = a_towerSpring == m_firstSpring ? m_secondSpring : m_firstSpring;
            // The start value lies just inside the excluded band, one pixel right of its left
            // edge, so the random loop normally runs at least once.
            int newX = (int)(a_towerSpring.LocalPosition.X - this.m_springWidth - this.m_offsetX + 1);
            if (this.m_randomX)
            {
                while ((newX > a_towerSpring.LocalPosition.X - this.m_springWidth - this.m_offsetX) && (newX < a_towerSpring.LocalPosition.X + this.m_springWidth + this.m_offsetX))
                {
                    // Redraws until newX lands outside a band of one spring width plus the offset
                    // on either side of the touched spring. Draws range from -width/2 to tower
                    // width minus width/2. Each attempt builds a new Random seeded from the
                    // current millisecond, so attempts within the same millisecond repeat the same
                    // value.
                    newX = new Random(DateTime.Now.Millisecond).Next(m_towerRect.Width) - this.m_springWidth / 2;
                }
            }
            else
            {
                newX = (int)spring.LocalPosition.X;
            }
		    // Example: a touched spring at Y 300 with m_height 100 puts the other spring at Y 100.
		    spring.LocalPosition = new Vector2(newX, a_towerSpring.LocalPosition.Y - 2 * m_height);
        }
    }
}
