using System;
using Microsoft.Xna.Framework;

namespace Base
{
    /// <summary>
    /// Event data naming the player who triggered the event.
    /// </summary>
    public class PlayerIndexEventArgs : EventArgs
    {
        private PlayerIndex m_playerIndex;

        public PlayerIndexEventArgs(PlayerIndex a_playerIndex)
        {
            m_playerIndex = a_playerIndex;
        }

        public PlayerIndex PlayerIndex
        {
            get { return m_playerIndex; }
        }
    }
}
