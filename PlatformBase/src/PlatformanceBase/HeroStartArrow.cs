/*
 * A movable sprite that stays visible only while its collider is still at the starting X position;
 * once the collider's X differs it hides itself, and Update returns false without checking again
 * while it is hidden.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

using PlatformBase;

namespace PlatformanceBase
{
    public class HeroStartArrow : Movable
    {
        private Collider m_collider;
        private Vector2 m_colliderStartPosition;

        public HeroStartArrow(ContentManager content, string pictureName, Collider a_collider, Vector2 a_colliderStartPosition)
            : base(content, pictureName)
        {
            m_collider = a_collider;
            m_colliderStartPosition = a_colliderStartPosition;
        }

        public override bool Update(GameTime gameTime)
        {
            base.Update(gameTime);

            if (!Visible)
            {
                return false;
            }

            if (m_collider.WorldPosition.X != m_colliderStartPosition.X)
            {
                Visible = false;
            }

            return true;
        }
    }
}
