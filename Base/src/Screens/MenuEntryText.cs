/*
 * Draws a menu entry as one line of text through the screen manager's sprite batch, yellow when
 * selected and white otherwise. The text can be read or replaced through Text or GetText.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    /// <summary>
    /// Menu entry showing a line of text, yellow while selected.
    /// </summary>
    public class MenuEntryText : MenuEntry
    {
        private string m_text;
        private SpriteFont m_font;
        /// <summary>
        /// Used as both the x and y offset, so with 10 a cell at (128, 72) draws its text at (138,
        /// 82).
        /// </summary>
        private int m_entryPadding;

        /// <param name="a_entryPadding">Space between the cell's corner and the text.</param>
        public MenuEntryText(string a_text, SpriteFont a_font, int a_entryPadding)
        {
            m_text = a_text;
            m_font = a_font;
            m_entryPadding = a_entryPadding;
        }

        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        public string GetText()
        {
            return m_text;
        }

        public override void Draw(MenuScreen a_screen, Vector2 a_position, bool a_isSelected, GameTime gameTime)
        {
            a_screen.ScreenManager.SpriteBatch.DrawString(m_font, m_text, a_position + new Vector2(m_entryPadding, m_entryPadding),
                a_isSelected ? Color.Yellow : Color.White);
        }
    }
}
