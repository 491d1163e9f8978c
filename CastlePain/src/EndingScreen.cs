/*
 * Picks the ending from the hero's game status when content loads. Over loads a game-over picture
 * chosen by completion, and DemoOver loads the demo-over picture, plays its music and adds two
 * entries. Success plays the win music and saves a score for the difficulty played. Draw then
 * paints a black backdrop, the picture if one was loaded, and the time and death count, and calls
 * the base Draw last. The static picture names are shared by every instance and must be set before
 * content loads.
 */
using System;
using Base;
using Highscores2;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;

namespace CastlePain
{
    /// <summary>
    /// End of a game: the game-over picture of the completion reached, the demo-over picture with
    /// a Buy or Do-not-buy choice, or the win, which is recorded in the local scores. Every ending
    /// shows the time and the deaths; back returns to the main menu.
    /// </summary>
    public class EndingScreen : BuyGameMenuScreen
    {
        /// <summary>
        /// Game-over pictures, indexed by completion.
        /// </summary>
        public static string[] m_GameOverPictures;
        /// <summary>
        /// Asset name loaded only when the game status is DemoOver.
        /// </summary>
        public static string m_DemoOverPicture;

        private Hero m_hero;
        /// <summary>
        /// Difficulty the game was played at, used as the slot the winning score is recorded under.
        /// </summary>
        private EGamerLevel m_gamerLevel;
        /// <summary>
        /// Stays null on a win or any other status, so Draw then shows only the backdrop and text.
        /// </summary>
        private Texture2D m_picture;
        /// <summary>
        /// Neutral until the player picks Buy or Do-not-buy on the demo-over picture.
        /// </summary>
        private EndingDemoScreenStates m_demoScreenState;

        public EndingScreen(Hero a_hero, EGamerLevel a_gamerLevel)
            : base(new GridMenuLayouter(2, 300, 60, new Vector2(128, 600)))
        {
            m_hero = a_hero;
            m_gamerLevel = a_gamerLevel;
            m_demoScreenState = EndingDemoScreenStates.Neutral;
        }

        public override void LoadContent()
        {
            base.LoadContent();

            if (m_hero.GameStatus == EGameStatus.Over)
            {
                // The completion converted to int is the index, so the list needs an entry for
                // every completion the hero can end with.
                m_picture = Content.Load<Texture2D>(m_GameOverPictures[(int)m_hero.Completion]);
            }
            else if (m_hero.GameStatus == EGameStatus.DemoOver)
            {
                m_picture = Content.Load<Texture2D>(m_DemoOverPicture);
                PlatformBaseAudio.Instance.PlayMusic((int)PlatformBaseMusics.DemoOver);

                MenuEntryText buyEntry = new MenuEntryText("Buy", ScreenManager.Font, 0);
                buyEntry.Selected += BuyEntrySelected;
                MenuEntries.Add(buyEntry);

                MenuEntryText doNotBuyEntry = new MenuEntryText("Do not buy", ScreenManager.Font, 0);
                doNotBuyEntry.Selected += DoNotBuyEntrySelected;
                MenuEntries.Add(doNotBuyEntry);
            }
            else if (m_hero.GameStatus == EGameStatus.Success)
            {
                PlatformBaseAudio.Instance.PlayMusic((int)PlatformBaseMusics.Win);
                // Save follows Record at once, so the new score is written right away.
                CastlePainStorage.Current.Record((int)m_gamerLevel, new Score(m_hero.PlayTime, m_hero.Deaths));
                CastlePainStorage.Current.Save();
            }
        }

        private void BuyEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Set before BuyGame is called, so DemoScreenState already reads Buy while buying
            // runs.
            m_demoScreenState = EndingDemoScreenStates.Buy;
            BuyGame(e.PlayerIndex);
        }

        private void DoNotBuyEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            m_demoScreenState = EndingDemoScreenStates.DoNotBuy;
            GameplayScreen.ReturnToMainMenu(ScreenManager);
        }

        protected override void OnCancel(PlayerIndex playerIndex)
        {
            // Back and Do-not-buy both leave through ReturnToMainMenu, which exits every screen,
            // this one included, and adds the background and main menu anew.
            GameplayScreen.ReturnToMainMenu(ScreenManager);
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            // One decimal place: for example, 83.456 seconds prints as "Time: 83.5 s".
            string text = string.Format("Time: {0:0.0} s   Deaths: {1}", m_hero.PlayTime.TotalSeconds, m_hero.Deaths);

            spriteBatch.Begin();
            // The blank texture stretched over the viewport in black covers anything behind a
            // picture that does not fill the screen, and is the only backdrop on a win.
            spriteBatch.Draw(ScreenManager.BlankTexture, ScreenManager.GraphicsDevice.Viewport.Bounds, Color.Black);

            if (m_picture != null)
            {
                spriteBatch.Draw(m_picture, Vector2.Zero, Color.White);
            }

            if (m_hero.GameStatus == EGameStatus.Success)
            {
                spriteBatch.DrawString(ScreenManager.Font, "The princess is saved!", new Vector2(128, 440), Color.Yellow);
            }

            spriteBatch.DrawString(ScreenManager.Font, text, new Vector2(128, 500), Color.White);
            spriteBatch.End();

            // Called after End, so whatever the base draws comes on top of the picture and text.
            base.Draw(gameTime);
        }

        public EndingDemoScreenStates DemoScreenState
        {
            get { return m_demoScreenState; }
        }
    }
}
