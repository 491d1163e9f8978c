using Microsoft.Xna.Framework;

namespace PlatformBaseDataTypes
{
    /// <summary>
    /// Parameters of a LinearPositionUpdaterVPhysics: a horizontal linear path plus a vertical
    /// motion under gravity and impulses.
    /// </summary>
    public class LinearPositionUpdaterVPhysicsParams : LinearPositionUpdaterParams
    {
        private float m_mass;
        private float m_gravity;
        private float m_impulse;
        private float m_startImpulseRatio;
        private int m_minSpeed;
        private int m_maxSpeed;
        private bool m_assistance;
        private float m_roofY;

        /// <param name="a_startImpulseRatio">Share of the impulse given at the start; a negative
        /// value suspends gravity for that many seconds instead.</param>
        /// <param name="a_minSpeed">Lowest vertical speed, 0 for none.</param>
        /// <param name="a_maxSpeed">Highest vertical speed, 0 for none.</param>
        /// <param name="a_roofY">Lowest Y the motion may reach.</param>
        public LinearPositionUpdaterVPhysicsParams(Vector2 a_initialPosition, float a_speed, Vector2 a_limit1, Vector2 a_limit2,
            bool a_biDir, float a_mass, float a_gravity, float a_impulse, float a_startImpulseRatio, int a_minSpeed,
            int a_maxSpeed, bool a_assistance, float a_roofY)
            : base(a_initialPosition, a_speed, a_limit1, a_limit2, a_biDir)
        {
            m_mass = a_mass;
            m_gravity = a_gravity;
            m_impulse = a_impulse;
            m_startImpulseRatio = a_startImpulseRatio;
            m_minSpeed = a_minSpeed;
            m_maxSpeed = a_maxSpeed;
            m_assistance = a_assistance;
            m_roofY = a_roofY;
        }

        public float Mass
        {
            get { return m_mass; }
        }

        public float Gravity
        {
            get { return m_gravity; }
        }

        public float Impulse
        {
            get { return m_impulse; }
        }

        public float StartImpulseRatio
        {
            get { return m_startImpulseRatio; }
        }

        public int MinSpeed
        {
            get { return m_minSpeed; }
        }

        public int MaxSpeed
        {
            get { return m_maxSpeed; }
        }

        public bool Assistance
        {
            get { return m_assistance; }
        }

        public float RoofY
        {
            get { return m_roofY; }
        }
    }
}
