/*
 * Holds the four settings of a circular mover, fixed at construction and exposed through read-only
 * properties: start angle, angular speed, distance to the parent's pivot and turning type.
 */
namespace PlatformBaseDataTypes
{
    /// <summary>
    /// Parameters of a CircularPositionUpdater: angles in radians, speed in radians per second.
    /// </summary>
    public class CircularPositionUpdaterParams
    {
        private double m_startAngle;
        private double m_speedAngle;
        private float m_distanceToParentPivot;
        private ECircularPlatformType m_circularPlatformType;

        public CircularPositionUpdaterParams(double a_startAngle, double a_speedAngle, float a_distanceToParentPivot,
            ECircularPlatformType a_circularPlatformType)
        {
            m_startAngle = a_startAngle;
            m_speedAngle = a_speedAngle;
            m_distanceToParentPivot = a_distanceToParentPivot;
            m_circularPlatformType = a_circularPlatformType;
        }

        public double StartAngle
        {
            get { return m_startAngle; }
        }

        public double SpeedAngle
        {
            // For example, a value of 3.14159 gives a half turn each second.
            get { return m_speedAngle; }
        }

        public float DistanceToParentPivot
        {
            // Radius of the circle around the parent's pivot.
            get { return m_distanceToParentPivot; }
        }

        public ECircularPlatformType CircularPlatformType
        {
            get { return m_circularPlatformType; }
        }
    }
}
