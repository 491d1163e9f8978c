/*
 * Speeds up a linear path by 3% on every update, after the base step has moved it. When the path
 * reaches its end, the speed returns to the value it was built with but keeps its current sign.
 */
using Microsoft.Xna.Framework;

namespace PlatformBase
{
    public class AccelLinearPositionUpdater : LinearPositionUpdater
    {
        protected float m_initialSpeed;

        public AccelLinearPositionUpdater(PlatformBaseDataTypes.LinearPositionUpdaterParams a_params, bool a_considerY)
            :base(a_params, a_considerY)
        {
            m_initialSpeed = a_params.Speed;
        }

        public override void OnReachEnd()
        {
            // The reset keeps the direction, which a back-and-forth path turns afterwards.
            this.Speed = Speed < 0 ? -m_initialSpeed : m_initialSpeed;
        }

        public override bool Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // The growth compounds once per call, not per millisecond, so it depends on frame
            // rate. Example: a speed of 2 after 10 updates is 2 × 1.03^10, about 2.69.
            this.Speed = Speed * 1.03f;
            return true;
        }

        public float InitialSpeed
        {
            get
            {
                return m_initialSpeed;
            }
            set
            {
                m_initialSpeed = value;
            }
        }
    }
}
