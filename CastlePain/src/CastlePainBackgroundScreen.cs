/*
 * A full-screen picture drawn at the origin with its own sprite batch, kept visible under the
 * screens pushed above it.
 */
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace CastlePain
{
    /// <summary>
    /// Picture drawn under the other screens.
    /// </summary>
    public class CastlePainBackgroundScreen : GameScreen
    {
        private Texture2D m_backgroundTexture;

        public override void LoadContent()
        {
            m_backgroundTexture = Content.Load<Texture2D>("textures/backgrounds/menu");
        }

        /// <summary>
        /// The background stays drawn under every screen.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Passing false in place of coveredByOtherScreen keeps IsCovered false, so
            // ScreenManager.Draw draws this screen even when a full screen lies above it.
            base.Update(gameTime, otherScreenHasFocus, false);
        }

        public override void Draw(GameTime gameTime)
        {
            ScreenManager.SpriteBatch.Begin();
            ScreenManager.SpriteBatch.Draw(m_backgroundTexture, Vector2.Zero, Color.White);
            ScreenManager.SpriteBatch.End();
        }
    }
}
