/*
 * Loads one credits texture when content loads and draws it at the screen's top-left corner in its
 * own sprite batch each frame. Draw does not call base.Draw, and no entries are added, so only the
 * picture shows.
 */
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace CastlePain
{
    /// <summary>
    /// The credits picture; back returns.
    /// </summary>
    public class CreditMenuScreen : MenuScreen
    {
        private Texture2D m_creditsTexture;

        public CreditMenuScreen(IMenuEntriesLayouter a_layouter) : base(a_layouter)
        {
        }

        public override void LoadContent()
        {
            m_creditsTexture = Content.Load<Texture2D>("textures/backgrounds/credits");
        }

        public override void Draw(GameTime gameTime)
        {
            ScreenManager.SpriteBatch.Begin();
            // Vector2.Zero anchors the texture's top-left corner, and Color.White leaves its
            // colours untinted.
            ScreenManager.SpriteBatch.Draw(m_creditsTexture, Vector2.Zero, Color.White);
            ScreenManager.SpriteBatch.End();
        }
    }
}
