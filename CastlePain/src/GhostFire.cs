using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using PlatformBase;

namespace CastlePain
{
    /// <summary>
    /// The flame where the ghost sleeps: the hero's touch wakes the ghost at the flame's position
    /// plus a_location.
    /// </summary>
    public class GhostFire : SimpleCollisionActor
    {
        private Hero m_hero;
        private CheckPointManager m_checkPointManager;
        private int m_frequency;
        private int m_amplitude;
        private Vector2 m_location;

        /// <param name="a_frequency">Moves per second of the ghost.</param>
        /// <param name="a_amplitude">Up and down sway of the ghost, in pixels.</param>
        /// <param name="a_location">Where the ghost wakes, from the flame.</param>
        public GhostFire(ContentManager content, string pictureName, string collisionName, ClusterSet clusterSet, Hero a_hero,
            CheckPointManager a_checkPointManager, int a_frequency, int a_amplitude, Vector2 a_location)
            : base(content, pictureName, collisionName, clusterSet, a_hero)
        {
            m_hero = a_hero;
            m_checkPointManager = a_checkPointManager;
            m_frequency = a_frequency;
            m_amplitude = a_amplitude;
            m_location = a_location;
        }

        public override bool HandleContact(Collider a_collider, ref CollisionStruct collisionStruct)
        {
            base.HandleContact(a_collider, ref collisionStruct);

            if (!m_hero.CurrentGhost.IsAwake)
            {
                m_hero.CurrentGhost.Wake(LocalPosition + m_location, m_checkPointManager, m_frequency, m_amplitude);
            }

            return true;
        }
    }
}
