/*
 * A modal message popup: it removes itself from the screen stack and then raises Accepted or
 * Cancelled with the acting player. It draws a dimmed backdrop with a centred box of text, and
 * because it is a popup, the screens beneath it keep being drawn.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    /// <summary>
    /// Popup box with a title and a message: select accepts, cancel cancels, and either closes it.
    /// </summary>
    public class MessageMenuScreen : GameScreen
    {
        private string m_title;
        private string m_message;

        public event EventHandler<PlayerIndexEventArgs> Accepted;
        public event EventHandler<PlayerIndexEventArgs> Cancelled;

        public MessageMenuScreen(string a_title, string a_message)
        {
            m_title = a_title;
            m_message = a_message;
            // Set here so ScreenManager does not mark the screens below as covered.
            IsPopup = true;
        }

        public override void HandleInput(InputState input)
        {
            PlayerIndex playerIndex;

            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                // The screen is removed before the handler runs, so whatever the handler does with
                // the stack happens with this box already gone. Select is tested first, so one
                // frame raises at most one event.
                ExitScreen();

                if (Accepted != null)
                {
                    Accepted(this, new PlayerIndexEventArgs(playerIndex));
                }
            }
            else if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                ExitScreen();

                if (Cancelled != null)
                {
                    Cancelled(this, new PlayerIndexEventArgs(playerIndex));
                }
            }
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 titleSize = font.MeasureString(m_title);
            Vector2 messageSize = font.MeasureString(m_message);
            Vector2 center = new Vector2(viewport.Width / 2, viewport.Height / 2);

            spriteBatch.Begin();
            // Half-transparent black over the whole viewport dims the screens drawn beneath.
            spriteBatch.Draw(ScreenManager.BlankTexture, viewport.Bounds, Color.Black * 0.5f);
            // A 600 by 120 box centred on the viewport: at 1280 by 720 the centre is (640, 360)
            // and the box spans (340, 300) to (940, 420).
            spriteBatch.Draw(ScreenManager.BlankTexture, new Rectangle((int)center.X - 300, (int)center.Y - 60, 600, 120), Color.DarkSlateGray);
            // The title's bottom sits 8 px above the centre and the message's top sits 8 px below
            // it; both are centred horizontally.
            spriteBatch.DrawString(font, m_title, center - new Vector2(titleSize.X / 2, titleSize.Y + 8), Color.Yellow);
            spriteBatch.DrawString(font, m_message, center - new Vector2(messageSize.X / 2, -8), Color.White);
            spriteBatch.End();
        }
    }
}
