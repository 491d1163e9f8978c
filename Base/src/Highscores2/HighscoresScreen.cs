/*
 * Shows one score table over the current screen: HandleInput closes it on either menu cancel or
 * menu select, and Draw darkens the whole viewport, then writes the title and one line per score
 * in rank order.
 */
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Highscores2
{
    /// <summary>
    /// Lists one score table; back returns.
    /// </summary>
    public class HighscoresScreen : GameScreen
    {
        private string m_title;
        private ScoreTable m_table;

        public HighscoresScreen(string a_title, ScoreTable a_table)
        {
            m_title = a_title;
            m_table = a_table;
        }

        public override void HandleInput(InputState input)
        {
            PlayerIndex playerIndex;

            if (input.IsMenuCancel(ControllingPlayer, out playerIndex) || input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                ExitScreen();
            }
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;
            // One tenth of the 1280x720 back buffer in each direction.
            Vector2 position = new Vector2(128, 72);

            spriteBatch.Begin();
            spriteBatch.Draw(ScreenManager.BlankTexture, ScreenManager.GraphicsDevice.Viewport.Bounds, Color.Black * 0.85f);
            spriteBatch.DrawString(font, m_title, position, Color.Yellow);

            for (int rank = 0; rank < m_table.Scores.Count; ++rank)
            {
                Score score = m_table.Scores[rank];
                position.Y += font.LineSpacing + 8;
                // Ranks start at 1 and are padded to two characters; a score of 83.47 s with 2
                // deaths at index 0 prints as " 1.  83.5 s   2 deaths".
                spriteBatch.DrawString(font, string.Format("{0,2}.  {1:0.0} s   {2} deaths", rank + 1, score.Time.TotalSeconds, score.Deaths),
                    position, Color.White);
            }

            spriteBatch.End();
        }
    }
}
