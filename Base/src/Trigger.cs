using System;

namespace Base
{
    public delegate bool Condition();

    /// <summary>
    /// Runs its action when its condition holds.
    /// </summary>
    public class Trigger
    {
        private Condition m_condition;
        private Action m_action;

        public Trigger(Condition a_condition, Action a_action)
        {
            m_condition = a_condition;
            m_action = a_action;
        }

        /// <summary>
        /// Runs the action if the condition holds.
        /// </summary>
        /// <returns>Whether the action ran.</returns>
        public bool TryDo()
        {
            if (!m_condition())
            {
                return false;
            }

            m_action();
            return true;
        }
    }
}
