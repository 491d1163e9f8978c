/*
 * Moves a position under gravity, friction, player input and speed limits. Update adds gravity
 * scaled by elapsed seconds to the speed, applies friction to the horizontal part, clamps and
 * stores the speed, then moves the position by it. The repulse methods zero the speed on the
 * blocked axis and step one unit away. A static NervesRatio shared by all instances scales
 * gravity, input and the per-frame displacement. A second, unclamped speed records the same
 * additions and assignments without friction or limits, and switching IsActive on clears both
 * speeds.
 */
using Base;
using Base.Collections;
using Microsoft.Xna.Framework;

namespace PlatformBase
{
    public class GravityPositionUpdater : IPositionUpdater, IUpdatable
    {
        public GravityPositionUpdater(Vector2 a_initialPosition,
                                      Vector2 a_initialSpeed,
                                      float   a_acceleration,
                                      Vector2 a_gravity,
                                      float   a_friction,
                                      float   a_maxHoriSpeed,
                                      float   a_maxVertSpeed)
        {
            m_position     = a_initialPosition;
            Speed          = a_initialSpeed;
            m_acceleration = a_acceleration;
            m_gravity      = a_gravity;
            m_friction     = a_friction;

            m_maxHoriSpeed = a_maxHoriSpeed;
            m_maxVertSpeed = a_maxVertSpeed;
            // Gravity is on and the updater active from the start. Assigning IsActive here would
            // also clear the speed just set, so the field is written directly.
            m_handleGravity= true;
            m_isActive     = true;
        }

        //interface ipositionupdater
        public virtual Vector2 GetPosition()
        {
            return Position;
        }

        public virtual void SetPosition(Vector2 a_position)
        {
            // While inactive the position can't be moved from outside, and Update also returns
            // false without moving it.
            if (!IsActive)
                return;

            Position = a_position;
        }

        public virtual void RightRepulse(Collidable a_collidable)
        {
            SpeedX    = 0.0f;
            PositionX += -1.0f;
        }

        public virtual void LeftRepulse(Collidable a_collidable)
        {
            SpeedX    = 0.0f;
            PositionX += 1.0f;
        }

        public virtual void UpRepulse(Collidable a_collidable)
        {
            SpeedY    = 0.0f;
            PositionY += 1.0f;
        }

        /// <summary>
        /// With handlePosition false only the vertical speed is cleared and the position is left as
        /// it is.
        /// </summary>
        public virtual void DownRepulse(Collidable a_collidable, bool handlePosition)
        {
            SpeedY = 0.0f;
            if (handlePosition)//mandatory if checking angle collision
                PositionY += -1.0f;
        }

        public virtual bool AcceptDownCollision(bool a_resolveOnlyDownCollision)
        {
            return true;
        }

        public virtual bool IsClimbing()
        {
            return false;
        }

        //interface IUpdatable
        public virtual bool Update(GameTime gameTime)
        {
            if (!IsActive)
                return false;

            // The elapsed time in whole milliseconds; at 60 updates per second deltaS is about
            // 0.016.
            float deltaS = (int)gameTime.ElapsedGameTime.TotalMilliseconds * 0.001f;

            if (HandleGravity)
            {
                // Example: SpeedY 9, Gravity.Y 30 and deltaS 0.016 give 9.48, which a MaxVertSpeed
                // of 8 clamps to 8 below.
                IncSpeedX(NervesRatio * Gravity.X * deltaS);
                IncSpeedY(NervesRatio * Gravity.Y * deltaS);
            }

            float posX = Speed.X;
            float posY = Speed.Y;

            // Friction applies each frame to the horizontal part only: 0.9 turns 10 into 9, then
            // 8.1.
            posX *= m_friction;

            ClampSpeed(ref posX, ref posY);

            // Friction and limits are stored only in the clamped speed; the unclamped one keeps
            // the raw additions.
            m_speed.X = posX;
            m_speed.Y = posY;

            // The displacement is scaled separately, so a ratio below 1 slows movement without
            // lowering the stored speed; at 0.5 a speed of 8 moves 4 units.
            if (NervesRatio != 1.0f)
            {
                posX *= NervesRatio;
                posY *= NervesRatio;
                ClampSpeed(ref posX, ref posY);
            }

            PositionX += posX;
            PositionY += posY;

            return true;
        }

        private void IncSpeedX(float a_speedX)
        {
            m_speed          .X += a_speedX;
            m_unclampedSpeed .X += a_speedX;
        }

        private void IncSpeedY(float a_speedY)
        {
            m_speed        .Y += a_speedY;
            m_unclampedSpeed.Y += a_speedY;
        }

        private void ClampSpeed(ref float a_speedX, ref float a_speedY)
        {
            // The downward limit is MaxVertSpeed, but the upward one is three times larger: with a
            // maximum of 8, SpeedY ranges from -24 to 8.
            if (a_speedX >= m_maxHoriSpeed)
                a_speedX = m_maxHoriSpeed;
            else if (a_speedX <= -m_maxHoriSpeed)
                a_speedX = -m_maxHoriSpeed;
            if (a_speedY >= m_maxVertSpeed)
                a_speedY = m_maxVertSpeed;
            else if (a_speedY <= -3 * m_maxVertSpeed)
                a_speedY = -3 * m_maxVertSpeed;
        }

        public virtual void HandleEntry(float a_moveX,
                                        float a_moveY,
                                        float a_gameTimeDelta)
        {
            // Only horizontal input changes the speed here, scaled by acceleration, the caller's
            // time step and NervesRatio. For example, input 1, acceleration 20 and a step of 0.016
            // add 0.32.
            SpeedX += NervesRatio * a_moveX * Acceleration * a_gameTimeDelta;
        }
        //end of interface IUpdatable

        //properties
        public Vector2 Position
        {
            get
            {
                return m_position;
            }
            set
            {
                m_position = value;
            }
        }

        public float PositionX
        {
            get
            {
                return m_position.X;
            }
            set
            {
                m_position.X = value;
            }
        }

        public float PositionY
        {
            get
            {
                return m_position.Y;
            }
            set
            {
                m_position.Y = value;
            }
        }

        public static float NervesRatio
        {
            get
            {
                return m_nervesRatio;
            }
            set
            {
                m_nervesRatio = value;
            }
        }

        public Vector2 Speed
        {
            get
            {
                return m_speed;
            }
            set
            {
                m_speed           = value;
                m_unclampedSpeed  = value;
            }
        }

        public float SpeedX
        {
            get
            {
                return m_speed.X;
            }
            set
            {
                m_speed   .X = value;
                m_unclampedSpeed.X = value;
            }
        }

        public float SpeedY
        {
            get
            {
                return m_speed.Y;
            }
            set
            {
                m_speed   .Y = value;
                m_unclampedSpeed.Y = value;
            }
        }

        /// <summary>
        /// Reports the speed before friction and clamping, so it differs from SpeedX once Update
        /// has limited the speed.
        /// </summary>
        public float UnclampedSpeedX
        {
            get
            {
                return m_unclampedSpeed.X;
            }
        }

        public float UnclampedSpeedY
        {
            get
            {
                return m_unclampedSpeed.Y;
            }
        }

        public float Acceleration
        {
            get
            {
                return m_acceleration;
            }
            set
            {
                m_acceleration = value;
            }
        }

        public Vector2 Gravity
        {
            get
            {
                return m_gravity;
            }
            set
            {
                m_gravity = value;
            }
        }

        private float MaxHoriSpeed
        {
            get
            {
                return m_maxHoriSpeed;
            }
            set
            {
                m_maxHoriSpeed = value;
            }
        }

        public float MaxVertSpeed
        {
            get
            {
                return m_maxVertSpeed;
            }
            set
            {
                m_maxVertSpeed = value;
            }
        }

        public float Friction
        {
            get
            {
                return m_friction;
            }
            set
            {
                m_friction = value;
            }
        }

        public bool HandleGravity
        {
            get
            {
                return m_handleGravity;
            }
            set
            {
                m_handleGravity = value;
            }
        }

        public bool IsActive
        {
            get
            {
                return m_isActive;
            }
            set
            {
                m_isActive = value;
                // Activating clears the speed, so a reactivated updater starts at rest;
                // deactivating keeps the speed.
                if (value)
                    Speed = Vector2.Zero;
            }
        }
        //end of properties

        //fields
        private static float m_nervesRatio = 1.0f; // not more than 1.0f on mobile please
        private static double m_sNbFpsForPhysic          = 120.0;
        private static double m_sNbMsPerFrameForPhysic   = 1000.0 / m_sNbFpsForPhysic;
        private static double m_sConstantDeltaS          = m_sNbMsPerFrameForPhysic / 1000.0;

        private Vector2 m_speed;
        private Vector2 m_unclampedSpeed;
        private Vector2 m_position;
        private float   m_acceleration;
        private Vector2 m_gravity;
        private float   m_friction;
        private float m_maxHoriSpeed;
        private float m_maxVertSpeed;
        private bool  m_handleGravity;
        private bool  m_isActive;
    }
}
