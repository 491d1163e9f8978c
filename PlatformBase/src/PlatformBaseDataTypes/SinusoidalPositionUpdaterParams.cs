using Microsoft.Xna.Framework;

namespace PlatformBaseDataTypes
{
    /// <summary>
    /// Parameters of a SinusoidalPositionUpdater: a linear path plus a vertical wave of Range
    /// units at SinSpeed radians per second.
    /// </summary>
    public class SinusoidalPositionUpdaterParams : LinearPositionUpdaterParams
    {
        private float m_range;
        private float m_sinSpeed;

        public SinusoidalPositionUpdaterParams(Vector2 a_initialPosition, float a_speed, Vector2 a_limit1, Vector2 a_limit2,
            bool a_biDir, float a_range, float a_sinSpeed)
            : base(a_initialPosition, a_speed, a_limit1, a_limit2, a_biDir)
        {
            m_range = a_range;
            m_sinSpeed = a_sinSpeed;
        }

        public float Range
        {
            get { return m_range; }
        }

        public float SinSpeed
        {
            get { return m_sinSpeed; }
        }
    }
}
