/*
 * Draws an icon inset by SelectionBorder on each side; when the entry is selected, the selection
 * texture fills the full texture-sized cell behind it, so the frame shows as a border.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    /// <summary>
    /// Menu entry showing a picture; while selected, the selection picture frames it.
    /// </summary>
    public class MenuEntryIcon : MenuEntry
    {
        public const int SelectionBorder = 8;

        private Texture2D m_texture;
        private Texture2D m_selectedTexture;

        public MenuEntryIcon(Texture2D a_texture, Texture2D a_selectedTexture)
        {
            m_texture = a_texture;
            m_selectedTexture = a_selectedTexture;
        }

        public override void Draw(MenuScreen a_screen, Vector2 a_position, bool a_isSelected, GameTime gameTime)
        {
            SpriteBatch spriteBatch = a_screen.ScreenManager.SpriteBatch;
            // The icon keeps the texture's own size less two borders: a 170 by 170 texture at
            // (128, 72) is drawn at (136, 80), 154 by 154.
            Rectangle rectangle = new Rectangle((int)a_position.X + SelectionBorder, (int)a_position.Y + SelectionBorder,
                m_texture.Width - 2 * SelectionBorder, m_texture.Height - 2 * SelectionBorder);

            if (a_isSelected)
            {
                // Drawn first and sized by the icon texture rather than its own, so the icon lands
                // on top of it.
                spriteBatch.Draw(m_selectedTexture, new Rectangle((int)a_position.X, (int)a_position.Y, m_texture.Width, m_texture.Height), Color.White);
            }

            spriteBatch.Draw(m_texture, rectangle, Color.White);
        }
    }
}
