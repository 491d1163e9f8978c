/*
 * Moves a point around a circle of fixed radius centred on the origin, giving an offset from a
 * parent pivot rather than a world position. Each Update advances an angle by the angular speed
 * times the elapsed milliseconds. It then recomputes both coordinates from that angle, so a
 * position set in between is replaced on the next Update. The turning direction comes from the
 * platform type. The start angle, speed and radius come from a parameter object or from the
 * setters.
 */
using System;
using Microsoft.Xna.Framework;
using Base.Collections;
using PlatformBaseDataTypes;

namespace PlatformBase
{
    public class CircularPositionUpdater : NoRepulsePositionUpdater
    {
        /// <summary>
        /// With null parameters no field is set, so angle, radius and speed keep their default of
        /// zero and Update holds the position at the origin.
        /// </summary>
        public CircularPositionUpdater(CircularPositionUpdaterParams a_params)
        {
            if(a_params != null)
            Set(a_params);
        }

        public CircularPositionUpdater(Vector2 a_initialPosition,
                                       Double a_speedAngle,
                                       float a_distanceToParentPivot,
                                       ECircularPlatformType a_circularPlatformType)
        {
            m_position     = Vector2.Zero;
            m_speedAngle   = a_speedAngle;
            m_distanceToParentPivot = a_distanceToParentPivot;
            m_circularPlatformType  = a_circularPlatformType;
            m_currentAngle = 0;
        }

        public void Set(CircularPositionUpdaterParams a_params)
        {
            // Position is cleared because Update rebuilds it from the angle; the angle restarts at
            // StartAngle.
            m_position = Vector2.Zero;
            m_currentAngle = a_params.StartAngle;
            m_speedAngle = a_params.SpeedAngle;
            m_distanceToParentPivot = a_params.DistanceToParentPivot;
            m_circularPlatformType = a_params.CircularPlatformType;
        }

        //interface ipositionupdater
        public override Vector2 GetPosition()
        {
            return Position;
        }

        public override void SetPosition(Vector2 a_position)
        {
            Position = a_position;
        }

        public override bool Update(GameTime gameTime)
        {
            float deltaMs = (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            // SpeedAngle is in radians per second; at 2π and 16 ms per frame the angle advances
            // about 0.1 rad. A growing angle turns counter-clockwise on screen, so Clockwise
            // turns it back.
            m_currentAngle += deltaMs * m_speedAngle * (m_circularPlatformType == ECircularPlatformType.Clockwise? -1.0f : 1.0f) / 1000.0f;

            // With a radius of 100 and an angle of π/2 the result is X near 0 and Y -100, directly
            // above the pivot on screen.
            PositionX = m_distanceToParentPivot * (float)Math.Cos(m_currentAngle);
            PositionY = -m_distanceToParentPivot * (float)Math.Sin(m_currentAngle);// = - because the O axe is pointing and negative at the bottom of the screen

            return true;
        }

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

        public Double CurrentAngle
        {
            get
            {
                return m_currentAngle;
            }
            set
            {
                m_currentAngle = value;
            }
        }

        public float DistanceToParentPivot
        {
            get
            {
                return m_distanceToParentPivot;
            }
            set
            {
                m_distanceToParentPivot = value;
            }
        }

        public Double SpeedAngle
        {
            get
            {
                return m_speedAngle;
            }
            set
            {
                m_speedAngle = value;
            }
        }

        public ECircularPlatformType PlatformType
        {
            get
            {
                return m_circularPlatformType;
            }
            set
            {
                m_circularPlatformType = value;
            }
        }

        //fields
        Vector2 m_position;
        /// <summary>
        /// Kept as a double; Update adds to it without wrapping, so it can grow without bound, and
        /// Cos and Sin accept any value.
        /// </summary>
        double m_currentAngle;
        float m_distanceToParentPivot;
        double m_speedAngle;
        ECircularPlatformType m_circularPlatformType;
    }
}
