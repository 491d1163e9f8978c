/*
 * Base for a menu choice: a MenuScreen draws it at the layouter's position and, when the player
 * selects it, calls OnSelectEntry, which raises Selected with the acting player.
 */
using System;
using Microsoft.Xna.Framework;

namespace Base
{
    /// <summary>
    /// One choice of a MenuScreen.
    /// </summary>
    public abstract class MenuEntry
    {
        public event EventHandler<PlayerIndexEventArgs> Selected;

        protected internal virtual void OnSelectEntry(PlayerIndex a_playerIndex)
        {
            if (Selected != null)
            {
                Selected(this, new PlayerIndexEventArgs(a_playerIndex));
            }
        }

        public abstract void Draw(MenuScreen a_screen, Vector2 a_position, bool a_isSelected, GameTime gameTime);
    }
}
