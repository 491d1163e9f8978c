/*
 * Moves a position by a fixed speed vector on each Update call and bounces it off obstacles.
 * Update adds the whole speed to the position once per call, with no scaling by elapsed time, so
 * the motion is per frame. Collision code calls the four repulse methods: each one reverses the
 * speed component heading into the obstacle and nudges the position one unit away. The speed given
 * at construction is kept apart so ResetSpeed can restore it after bounces.
 */
using Microsoft.Xna.Framework;
using Base.Collections;
using Base;

namespace PlatformBase
{
    public class BouncingPositionUpdater : IPositionUpdater, IUpdatable
    {
        //construction
        public BouncingPositionUpdater(Vector2 a_initialPosition, Vector2 a_initialSpeed)
        {
            m_position     = a_initialPosition;
            m_initialSpeed = a_initialSpeed;
            m_speed = a_initialSpeed;
        }

        /// <summary>
        /// Restores the speed passed to the constructor. InitialSpeed has no setter and the field
        /// is written only by the constructor, so bounces do not alter this stored value.
        /// </summary>
        public void ResetSpeed()
        {
            Speed = InitialSpeed;
        }

        //interface ipositionupdater
        public virtual Vector2 GetPosition()
        {
            return Position;
        }

        public virtual void SetPosition(Vector2 a_position)
        {
            Position = a_position;
        }

        /// <summary>
        /// The sign is flipped only while the object still moves right, so a contact that lasts
        /// several frames does not flip it back into the obstacle. For example, SpeedX 3 becomes
        /// -3, and on the next contact it stays -3. The one-unit step left still moves the position
        /// out of the overlap when the speed is already reversed.
        /// </summary>
        public virtual void RightRepulse(Collidable a_collidable)
        {
            if (SpeedX > 0.0f)
                SpeedX *= -1.0f;

            PositionX += -1.0f;
        }

        public virtual void LeftRepulse(Collidable a_collidable)
        {
            if (SpeedX < 0.0f)
                SpeedX *= -1.0f;

            PositionX += 1.0f;
        }

        public virtual void UpRepulse(Collidable a_collidable)
        {
            if (SpeedY < 0.0f)
                SpeedY *= -1.0f;

            PositionY += 1.0f;
        }

        /// <summary>
        /// Same rule as the other sides: a downward speed of 2 becomes -2, an upward speed is kept,
        /// and the position moves one unit up.
        /// </summary>
        public virtual void DownRepulse(Collidable a_collidable, bool handlePosition)
        {
            if (SpeedY > 0.0f)
                SpeedY *= -1.0f;

            PositionY += -1.0f;
        }

        public virtual bool AcceptDownCollision(bool a_resolveOnlyDownCollision)
        {
            return true;
        }
        //end of interface ipositonupdater

        //interface iupdatable
        public virtual bool Update(GameTime gameTime)
        {
            // Speed is applied per call: with Speed (2, -1), ten calls move the position by (20,
            // -10) whatever the frame time.
            PositionX += Speed.X;
            PositionY += Speed.Y;
            
            return true;
        }
        //end of interface iupdatable

        //getters & setters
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

        public Vector2 Speed
        {
            get
            {
                return m_speed;
            }
            set
            {
                m_speed = value;
            }
        }
        public Vector2 InitialSpeed
        {
            get
            {
                return m_initialSpeed;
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
                m_speed.X = value;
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
                m_speed.Y = value;
            }
        }

        //fields
        Vector2 m_position;
        Vector2 m_initialSpeed;
        Vector2 m_speed;
    }
}
