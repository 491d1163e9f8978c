/*
 * Gravity movement with a switchable jet pack. When the jet pack is allowed, vertical input adds
 * directly to the vertical speed. Horizontal input is boosted by half before the base handling.
 * The jet pack starts switched off.
 */
using Microsoft.Xna.Framework;

namespace PlatformBase
{
    public class GravityJetPositionUpdater : GravityPositionUpdater
    {
        public GravityJetPositionUpdater(Vector2 a_initialPosition,
                                         Vector2 a_initialSpeed,
                                         float a_acceleration,
                                         Vector2 a_gravity,
                                         float a_friction,
                                         float a_maxHoriSpeed,
                                         float a_maxVertSpeed)
            : base(a_initialPosition,
                   a_initialSpeed,
                   a_acceleration,
                   a_gravity,
                   a_friction,
                   a_maxHoriSpeed,
                   a_maxVertSpeed)
        { }

        public override void HandleEntry(float a_moveX,
                                         float a_moveY,
                                         float gameTimeDelta)
        {
            if (IsJetPackAllowed)
                SpeedY             += -0.4f * a_moveY ;
            base.HandleEntry(1.5f * a_moveX,
                             a_moveY,
                             gameTimeDelta);
        }

        public bool IsJetPackAllowed
        {
            get
            {
                return m_isJetPackAllowed;
            }
            set
            {
                m_isJetPackAllowed = value;
            }
        }

        private bool m_isJetPackAllowed;
    }
}
