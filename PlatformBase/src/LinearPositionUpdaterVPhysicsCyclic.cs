/*
 * Restarts the vertical physics each time the linear path reaches its end. All offsets and speeds
 * return to zero, and the start impulse or gravity-free start applies again.
 */
using Microsoft.Xna.Framework;
using PlatformBaseDataTypes;

namespace PlatformBase
{
    public class LinearPositionUpdaterVPhysicsCyclic : LinearPositionUpdaterVPhysics
    {
        public LinearPositionUpdaterVPhysicsCyclic(LinearPositionUpdaterVPhysicsParams a_params) 
            : base(a_params)
        {
        }

        public override void OnReachEnd()
        {
            m_start = true;
            m_y_prev = 0;
            m_s_prev = 0;
            m_y = 0;
            m_s = 0;
            m_yPending = 0;
        }
    }
}
