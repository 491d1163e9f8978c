/*
 * Adds wall catching to gravity movement. A contact from the right sets the catching state and
 * stops all motion. While catching, Update skips physics, vertical input moves the position
 * directly, and a strong horizontal push launches a jump and releases the catch. A flag makes the
 * horizontal input return near zero after a catch before a jump can start, so the push that
 * brought the character to the wall does not throw it straight off.
 */
using Microsoft.Xna.Framework;

namespace PlatformBase
{
    public class GravityClimbPositionUpdater : GravityPositionUpdater
    {
        public GravityClimbPositionUpdater(Vector2 a_initialPosition,
                                           Vector2 a_initialSpeed,
                                           float   a_acceleration,
                                           Vector2 a_gravity,
                                           float   a_friction,
                                           float   a_maxHoriSpeed,
                                           float   a_maxVertSpeed)
            : base(a_initialPosition,
                   a_initialSpeed,
                   a_acceleration,
                   a_gravity,
                   a_friction,
                   a_maxHoriSpeed,
                   a_maxVertSpeed)
        {
            m_isCatching = false;
            m_xMoveResetRequested = true;
        }

        protected void UpDownOnCatch(Vector2 a_dir)
        {
            if (!IsCatching)
                return;

            // Positive vertical input lowers Y, which moves the character up the screen.
            PositionY -= a_dir.Y;
        }

        public override void HandleEntry(float a_moveX,
                                         float a_moveY,
                                         float gameTimeDelta)
        {
            if (!IsCatching)
            {
                base.HandleEntry(a_moveX,
                                 a_moveY,
                                 gameTimeDelta);
                return;
            }

            UpDownOnCatch(new Vector2(0.0f, a_moveY));
            // Input strictly between -0.9 and 0.9 counts as released and clears the flag.
            if (a_moveX > -c_moveXSensibility && a_moveX < c_moveXSensibility )
                m_xMoveResetRequested = false;

            if (m_xMoveResetRequested)//prevent from doing both gameplays in a single frame
                return;

            if (a_moveX >= c_moveXSensibility || a_moveX <= -c_moveXSensibility)
            {
                // Example: input 1.0 gives SpeedX 6 and SpeedY -2, a jump up and to the side.
                // Gravity resumes on the next Update because catching is cleared.
                SpeedX = 6.0f * a_moveX; 
                SpeedY = -2;

                PlatformBaseAudio.Instance.PlaySoundEffect((int)PlatformBaseSounds.Jump);
                IsCatching = false;
            }
        }

        public override bool IsClimbing()
        {
            return IsCatching;
        }
        
        public override bool Update(GameTime gameTime)
        {
            if (!IsActive)
                return false;

            if (IsCatching)
                return true;

            return base.Update(gameTime);
        }

        public bool HandleContact(Collider a_collider,
                                  CollisionStruct a_collisionStruct)
        {
            if (a_collisionStruct.Direction == ECollisionDirection.Right)
            {
                // The flag is raised only on a fresh catch, so repeated contacts while already
                // holding do not cancel a release already made.
                if (!IsCatching)
                    m_xMoveResetRequested = true;

                IsCatching = true;
                Speed = Vector2.Zero;
                return true;
            }

            return false;
        }

        public bool IsCatching
        {
            get
            {
                return m_isCatching;
            }
            set
            {
                m_isCatching = value;
            }
        }

        private const float c_moveXSensibility = 0.9f;
        private bool m_isCatching;
        private bool m_xMoveResetRequested;
    }
}
