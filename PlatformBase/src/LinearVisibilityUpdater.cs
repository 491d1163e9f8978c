/*
 * Blinks an object by alternating visible and hidden phases of fixed lengths in milliseconds,
 * measured against total game time. The first Update only records a reference time. Each later one
 * compares the time since that reference with the current phase length. Once the phase length is
 * exceeded, it flips visibility and restarts the reference.
 */
using Base;
using Microsoft.Xna.Framework;
using System;

namespace PlatformBase
{
    public class LinearVisibilityUpdater : IVisibilityUpdater, IUpdatable
    {
        public LinearVisibilityUpdater(bool a_initialVisibility,
                                       double a_visiblePeriodMs,
                                       double a_invisiblePeriodMs)
        {
            m_visible           = a_initialVisibility;
            m_visiblePeriodMs   = a_visiblePeriodMs;
            m_invisiblePeriodMs = a_invisiblePeriodMs;
        }

        //interface ivisibilityupdater
        public virtual bool GetVisibility()
        {
            return Visible;
        }

        public virtual void SetVisibility(bool a_visible)
        {

        }

        public virtual bool Update(GameTime gameTime)
        {
            // Zero marks "not started"; if the total game time is itself zero here, the next call
            // starts again.
            if (m_refTime == 0.0)
            {
                m_refTime = gameTime.TotalGameTime.TotalMilliseconds;
                return false;
            }

            double elapsed = gameTime.TotalGameTime.TotalMilliseconds - m_refTime;

            if (Visible)
            {
                // The test is strict and flips at most once per call: with a 500 ms visible phase,
                // an Update at 501 ms hides the object, and a long pause still switches only one
                // phase.
                if (elapsed > m_visiblePeriodMs)
                {
                    m_refTime = gameTime.TotalGameTime.TotalMilliseconds;
                    Visible = false;
                }
            }
            else
            {
                if (elapsed > m_invisiblePeriodMs)
                {
                    m_refTime = gameTime.TotalGameTime.TotalMilliseconds;
                    Visible = true;
                }
            }

            return true;
        }

        //properties
        public bool Visible
        {
            get
            {
                return m_visible;
            }
            set
            {
                m_visible = value;
            }
        }

        //fields
        bool   m_visible;
        double m_visiblePeriodMs;
        double m_invisiblePeriodMs;
        double m_refTime;
    }
}
