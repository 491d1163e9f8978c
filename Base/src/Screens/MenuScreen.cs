/*
 * Holds a list of entries and a selected index, and leaves placement and neighbour rules to the
 * layouter given at construction. HandleInput turns arrow presses into a move through the
 * layouter, then lets select raise the chosen entry's event or lets cancel reach OnCancel. Draw
 * asks the layouter for each entry's position inside one sprite batch.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Base
{
    /// <summary>
    /// Screen of entries laid out by a layouter: the arrows move the selection, select picks the
    /// entry and cancel calls OnCancel.
    /// </summary>
    public abstract class MenuScreen : GameScreen
    {
        private List<MenuEntry> m_menuEntries = new List<MenuEntry>();
        private int m_selectedEntry = 0;
        private IMenuEntriesLayouter m_layouter;

        public MenuScreen(IMenuEntriesLayouter a_layouter)
        {
            m_layouter = a_layouter;
        }

        protected IList<MenuEntry> MenuEntries
        {
            get { return m_menuEntries; }
        }

        public int SelectedEntry
        {
            get { return m_selectedEntry; }
        }

        public override void HandleInput(InputState input)
        {
            PlayerIndex playerIndex;
            int count = m_menuEntries.Count;

            if (count > 0)
            {
                // Opposite directions cancel out: left and right pressed in the same frame give dx
                // 0 and no move.
                int dx = (input.IsMenuRight(ControllingPlayer) ? 1 : 0) - (input.IsMenuLeft(ControllingPlayer) ? 1 : 0);
                int dy = (input.IsMenuDown(ControllingPlayer) ? 1 : 0) - (input.IsMenuUp(ControllingPlayer) ? 1 : 0);

                if (dx != 0 || dy != 0)
                {
                    // With a 3-column grid and 3 entries, left from entry 0 gives (0 - 1) % 3 =
                    // -1, which wraps to 2.
                    m_selectedEntry = m_layouter.GetNeighbour(m_selectedEntry, dx, dy, count);
                }

                // Checked after the move, so a move and a select in the same frame pick the new
                // entry.
                if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
                {
                    OnSelectEntry(m_selectedEntry, playerIndex);
                    // Returning here keeps a cancel in the same frame from also closing the
                    // screen.
                    return;
                }
            }

            // Cancel still works on an empty menu, where moving and selecting are skipped.
            if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                OnCancel(playerIndex);
            }
        }

        protected virtual void OnSelectEntry(int a_entryIndex, PlayerIndex a_playerIndex)
        {
            m_menuEntries[a_entryIndex].OnSelectEntry(a_playerIndex);
        }

        protected virtual void OnCancel(PlayerIndex playerIndex)
        {
            ExitScreen();
        }

        public override void Draw(GameTime gameTime)
        {
            // Entries draw into this batch without a Begin or End of their own, as MenuEntryIcon
            // does.
            ScreenManager.SpriteBatch.Begin();

            for (int i = 0; i < m_menuEntries.Count; ++i)
            {
                m_menuEntries[i].Draw(this, m_layouter.GetEntryPosition(i), i == m_selectedEntry, gameTime);
            }

            ScreenManager.SpriteBatch.End();
        }
    }
}
