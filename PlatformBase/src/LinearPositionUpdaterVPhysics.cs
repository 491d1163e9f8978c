/*
 * Adds vertical physics on top of a linear path. The base class supplies the position, and this
 * class adds a Y offset driven by gravity, impulses and speed limits. Update runs the base step,
 * then PhysicUpdate, which integrates at a fixed 120 Hz by accumulating frame time and running
 * whole steps. The leftover fraction of a step becomes m_yPending, which GetPosition adds on top
 * of the integrated offset. GetPosition also clamps the result at RoofY and resets the physics
 * there. AssistedUpdate is a separate, variable-step scheme.
 */
using Microsoft.Xna.Framework;
using PlatformBaseDataTypes;


namespace PlatformBase
{
    public class LinearPositionUpdaterVPhysics : LinearPositionUpdater
    {
        public const float mc_nullImpulse = 0;

        float m_mass;
        float m_gravity;
        float m_impulse;
        float m_impulseFactor;
        float m_startImpulseRatio;
        int m_minSpeed;
        int m_maxSpeed;
        protected bool m_start;
        double m_startCounter;
        bool m_assistance;
        double m_nbMsAccumulator = 0;
        float m_roofY;

        protected double m_y_prev;
        protected double m_s_prev;
        protected double m_y;
        protected double m_s;
        protected double m_yPending;

        /// <summary>
        /// Fixed step: 1000/120 is about 8.33 ms, or about 0.00833 s per physics step.
        /// </summary>
        static double m_sNbFpsForPhysic = 120;
        static double m_sNbMsPerFrameForPhysic = 1000 / m_sNbFpsForPhysic;
        static double m_sConstantDeltaS = m_sNbMsPerFrameForPhysic / 1000;

        public LinearPositionUpdaterVPhysics(LinearPositionUpdaterVPhysicsParams a_params)
            : base(a_params, false)
        {
            m_mass = a_params.Mass;
            m_gravity = a_params.Gravity;
            m_impulse = a_params.Impulse;
            m_startImpulseRatio = a_params.StartImpulseRatio;
            m_minSpeed = a_params.MinSpeed;
            m_maxSpeed = a_params.MaxSpeed;
            m_assistance = a_params.Assistance;
            m_roofY = a_params.RoofY;

            // No impulse is pending, and the first PhysicUpdate takes the start branch.
            m_impulseFactor = 0;
            m_start = true;
        }

        public override bool Update(GameTime gameTime)
        {
            base.Update(gameTime);
            return PhysicUpdate(gameTime);
        }

        public virtual void SetApplyImpulse(float a_value)
        {
            m_impulseFactor = a_value;
        }

        /// <summary>
        /// The vertical part comes only from the integrated state, so positions set from outside
        /// are ignored.
        /// </summary>
        public override void SetPosition(Vector2 a_position)
        {
            // nothing to do
        }

        public override Vector2 GetPosition()
        {
            Vector2 position = base.GetPosition();
            // GetPosition changes state when clamping. Example: base Y 100, m_y -40 and pending -2
            // give 58. With RoofY 60 the result becomes 60, m_y becomes -40, speed and pending are
            // zeroed, and OnReachRoof runs.
            float computedPositionY = position.Y + (float)m_y + (float)m_yPending;
            if (computedPositionY < m_roofY)
            {
                computedPositionY = m_roofY;

                m_y = m_roofY - position.Y;
                m_s = 0;
                m_yPending = 0;

                OnReachRoof();
            }

            return new Vector2(position.X, computedPositionY);
        }

        public virtual void OnReachRoof()
        {

        }

        public bool PhysicUpdate(GameTime gameTime)
        {
            float impulse = mc_nullImpulse;
            if (m_start)
            {
                m_start = false;
                // A non-negative ratio gives an immediate start impulse of ratio × Impulse. A
                // negative ratio instead gives a gravity-free start lasting |ratio| seconds of
                // physics time.
                if (m_startImpulseRatio >= 0)
                {
                    impulse = m_startImpulseRatio * m_impulse;
                }
                else
                {
                    m_startCounter = -m_startImpulseRatio;
                }

                // The start step runs once whatever the elapsed time, and adds nothing to the
                // accumulator.
                ApplyPhysics(impulse, m_sConstantDeltaS);
            }
            else
            {
                m_nbMsAccumulator += gameTime.ElapsedGameTime.TotalMilliseconds;
                // An impulse is consumed once, in the first frame that runs a step, and also ends
                // any gravity-free start period, but it is applied on every fixed step run in this
                // frame.
                if (m_impulseFactor != 0 && m_nbMsAccumulator >= m_sNbMsPerFrameForPhysic)
                {
                    impulse = m_impulseFactor * m_impulse;
                    m_impulseFactor = 0;
                    m_startCounter = 0;
                }

                // Example: 20 ms elapsed on an empty accumulator runs two 8.33 ms steps and leaves
                // about 3.33 ms, so m_yPending is speed × 0.00333.
                while (m_nbMsAccumulator >= m_sNbMsPerFrameForPhysic)
                {
                    ApplyPhysics(impulse, m_sConstantDeltaS);
                    m_nbMsAccumulator -= m_sNbMsPerFrameForPhysic;
                }

                m_yPending = m_s * m_nbMsAccumulator / 1000;
            }
            return true;
        }

        private void ApplyPhysics(float a_impulse, double a_deltaS)
        {
            float gravity = m_gravity;
            if (m_startCounter > 0)
            {
                m_startCounter -= a_deltaS;
                gravity = 0;
            }
            // Acceleration is the impulse divided by mass, plus gravity (zero during a
            // gravity-free start), held for one step.
            float accel = a_impulse / m_mass + gravity;

            m_y_prev = m_y;
            m_s_prev = m_s;
            // Position advances with the old speed before the speed itself is updated.
            m_y += m_s * a_deltaS;
            m_s += accel * a_deltaS;

            // A limit of 0 turns that bound off. Hitting the maximum returns early, so the minimum
            // check is skipped.
            if (m_maxSpeed != 0)
            {
                if (m_s > m_maxSpeed)
                {
                    m_s = m_maxSpeed;
                    return;
                }
            }

            if (m_minSpeed != 0)
            {
                if (m_s < m_minSpeed)
                {
                    m_s = m_minSpeed;
                }
            }
        }

        /// <summary>
        /// Moves PositionY directly from m_s_prev using the frame's real elapsed seconds, without
        /// the fixed step or m_y. A queued impulse adds Impulse, unscaled by mass or factor, only
        /// when speed is not positive. Without an impulse, gravity applies only when speed is not
        /// negative; in the other cases the speed drops to zero.
        /// </summary>
        public bool AssistedUpdate(GameTime gameTime)
        {
            double accel;
            double nextSpeed;

            double msInSecond = gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0;

            if (m_impulseFactor != 0)
            {
                if (m_s_prev > 0)
                {
                    // speed is towards gravity, nothing to do
                    nextSpeed = 0;
                }
                else
                {
                    // speed is opposite to gravity, so apply acceleration
                    accel = m_impulse;
                    nextSpeed = m_s_prev + accel * msInSecond;
                }
                m_impulseFactor = 0;
            }
            else if (m_s_prev < 0)
            {
                 // speed is opposite to gravity, nothing to do
                 nextSpeed = 0;
            }
            else
            {
             // speed is towards gravity, so apply acceleration
                accel = m_gravity;
                nextSpeed = m_s_prev + accel * msInSecond;
            }

            double nextPositionDelta = nextSpeed * msInSecond;
            this.PositionY += (float)nextPositionDelta;
            m_s_prev = nextSpeed;

            return true;
        }

        public float Mass
        {
            get { return m_mass; }
            set { m_mass = value; }
        }

        public float Gravity
        {
            get { return m_gravity; }
            set { m_gravity = value; }
        }

        public float Impulse
        {
            get { return m_impulse; }
            set { m_impulse = value; }
        }

        public bool Assistance
        {
            get { return m_assistance; }
            set { m_assistance = value; }
        }
    }
}
