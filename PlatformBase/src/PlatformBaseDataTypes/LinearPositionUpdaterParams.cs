using Microsoft.Xna.Framework;

namespace PlatformBaseDataTypes
{
    /// <summary>
    /// Parameters of a LinearPositionUpdater: a start, a speed in units per second and the two
    /// ends of the path.
    /// </summary>
    public class LinearPositionUpdaterParams
    {
        private Vector2 m_initialPosition;
        private float m_speed;
        private Vector2 m_limit1;
        private Vector2 m_limit2;
        private bool m_biDir;

        /// <param name="a_biDir">True to go back and forth, false to restart from Limit1.</param>
        public LinearPositionUpdaterParams(Vector2 a_initialPosition, float a_speed, Vector2 a_limit1, Vector2 a_limit2, bool a_biDir)
        {
            m_initialPosition = a_initialPosition;
            m_speed = a_speed;
            m_limit1 = a_limit1;
            m_limit2 = a_limit2;
            m_biDir = a_biDir;
        }

        public Vector2 InitialPosition
        {
            get { return m_initialPosition; }
        }

        public float Speed
        {
            get { return m_speed; }
        }

        public Vector2 Limit1
        {
            get { return m_limit1; }
        }

        public Vector2 Limit2
        {
            get { return m_limit2; }
        }

        public bool BiDir
        {
            get { return m_biDir; }
        }
    }
}
