using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using PlatformBase;

namespace CastlePain
{
    /// <summary>
    /// Sleeps until its flame wakes it, then follows the trail of checkpoints the hero reached,
    /// one pixel per move, and catches the hero when it touches it.
    /// </summary>
    public class Ghost : SimpleCollisionActor
    {
        private Hero m_hero;
        private CheckPointManager m_checkPointManager;
        private int m_trailIndex;
        private int m_frequency;
        private int m_amplitude;
        private Vector2 m_position;
        private double m_moveClockMs;
        private double m_swayClockMs;
        private bool m_awake;
        private bool m_harmless;

        public Ghost(ContentManager content, string pictureName, string collisionName, ClusterSet clusterSet, Hero a_hero)
            : base(content, pictureName, collisionName, clusterSet, a_hero)
        {
            m_hero = a_hero;
            m_awake = false;
        }

        /// <summary>
        /// Wakes the ghost at a position; from there it goes to the active checkpoint, then along
        /// the checkpoints reached after it, then to the hero.
        /// </summary>
        /// <param name="a_frequency">Moves per second.</param>
        /// <param name="a_amplitude">Up and down sway, in pixels.</param>
        public void Wake(Vector2 a_position, CheckPointManager a_checkPointManager, int a_frequency, int a_amplitude)
        {
            m_checkPointManager = a_checkPointManager;
            m_trailIndex = a_checkPointManager.Trail.Count - 1;
            m_frequency = a_frequency;
            m_amplitude = a_amplitude;
            m_position = a_position;
            m_moveClockMs = 0;
            m_swayClockMs = 0;
            m_awake = true;
            m_harmless = true;
            Visible = true;
            LocalPosition = a_position;
        }

        public override bool Update(GameTime gameTime)
        {
            if (m_awake)
            {
                // The ghost wakes where the hero is; it becomes dangerous once they have parted.
                m_harmless &= SpriteRectangle.Intersects(m_hero.SpriteRectangle);
                m_moveClockMs += gameTime.ElapsedGameTime.TotalMilliseconds;
                m_swayClockMs += gameTime.ElapsedGameTime.TotalMilliseconds;

                // One move every 1000 / frequency ms.
                while (m_moveClockMs >= 1000.0 / m_frequency)
                {
                    m_moveClockMs -= 1000.0 / m_frequency;
                    Move();
                }

                LocalPosition = new Vector2(m_position.X, m_position.Y + m_amplitude * (float)Math.Sin(m_swayClockMs * 2 * Math.PI / 1000.0));
            }

            return base.Update(gameTime);
        }

        private void Move()
        {
            Point heroPosition = m_hero.WorldPosition;
            Vector2 target = new Vector2(heroPosition.X, heroPosition.Y);

            if (m_trailIndex < m_checkPointManager.Trail.Count)
            {
                target = m_checkPointManager.Trail[m_trailIndex].LocalPosition;

                if (target == m_position)
                {
                    ++m_trailIndex;
                }
            }

            m_position.X += Math.Sign(target.X - m_position.X);
            m_position.Y += Math.Sign(target.Y - m_position.Y);
        }

        /// <summary>
        /// Touching the hero catches it, unless they have not parted since the ghost woke.
        /// </summary>
        public override bool HandleContact(Collider a_collider, ref CollisionStruct collisionStruct)
        {
            base.HandleContact(a_collider, ref collisionStruct);

            if (!m_harmless)
            {
                m_hero.Catch();
            }

            return true;
        }

        public bool IsAwake
        {
            get { return m_awake; }
        }
    }
}
