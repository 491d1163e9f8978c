/*
 * Runs a one-shot hide cycle on a timer. Once Started is set, the first update records a reference
 * time. The object then stays visible for the deferred time, is hidden for the break time, and
 * finally becomes visible again and stops itself. SetVisibility does nothing, so visibility
 * changes only through Update or the Visible property.
 */
using Microsoft.Xna.Framework;

namespace PlatformBase
{
    public class DeferredVisibilityUpdater : Base.IVisibilityUpdater, Base.IUpdatable
    {
        bool m_visible = true;
        double m_deferredTimeMs;
        double m_breakTimeMs;
        bool m_started;
        double m_refTime;

        public DeferredVisibilityUpdater(double a_deferredTimeMs, double a_breakTimeMs)
        {
            m_deferredTimeMs = a_deferredTimeMs;
            m_breakTimeMs = a_breakTimeMs;
        }

        public virtual bool GetVisibility()
        {
            return this.Visible;
        }
        public virtual void SetVisibility(bool a_visible)
        {
        }

        public bool Visible
        {
            get { return m_visible; }
            set { m_visible = value; }
        }

        public bool Started
        {
            get { return m_started; }
            set { m_started = value; }
        }

        public virtual bool Update(GameTime gameTime)
        {
            if (!this.Started)
            {
                return false;
            }

            // A reference time of zero means none has been recorded yet, so this call only stores
            // the clock and reports no change.
            if (m_refTime == 0)
            {
                m_refTime = gameTime.TotalGameTime.TotalMilliseconds;
                return false;
            }

            double diffTime = gameTime.TotalGameTime.TotalMilliseconds - m_refTime;
            if (diffTime > m_deferredTimeMs)
            {
                // Example with deferred 1000 and break 500: between 1000 and 1500 ms after the
                // reference the object is hidden. Past 1500 it shows again, Started clears, and
                // the reference resets so the next start records a fresh one.
                if (diffTime > m_deferredTimeMs + m_breakTimeMs)
                {
                    this.Visible = true;
                    this.Started = false;
                    m_refTime = 0;
                }
                else
                {
                    this.Visible = false;
                }
            }
            return true;
        }
    }
}
