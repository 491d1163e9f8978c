/*
 * Main menu that builds four icon entries, each of which pushes a child screen onto the
 * ScreenManager for the selecting player. Story and Scores both open ChangeDifficultyMenuScreen
 * and differ only in the EDifficultyMenuScreen value they pass. Cancelling does not exit at once:
 * it opens a confirmation message box, and only accepting that box exits the game. Music is
 * stopped when the screen is constructed and track 0 is started on the first Update.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Base;
using PlatformanceBase;

using i = Base.Base;

namespace CastlePain
{
    public class MainMenuScreen : BuyGameMenuScreen
    {
        /// <summary>
        /// True once Update has started track 0, so PlayMusic runs only on the first Update and not
        /// every frame.
        /// </summary>
        private bool m_newMusic;

        public MainMenuScreen(IMenuEntriesLayouter a_layouter) : base(a_layouter)
        {
            m_newMusic = false;

            // Stops any music from the previous screen; the first Update starts this menu's track.
            PlatformBase.PlatformBaseAudio.Instance.StopMusic(); 
        }

        //2) LOAD Content
        public override void LoadContent()
        {
            base.LoadContent();

            // Each entry takes its own texture plus a second texture that all four entries share.
            MenuEntryIcon menuEntryStory = new MenuEntryIcon(
                Content.Load<Texture2D>(i.bg(60166187)), Content.Load<Texture2D>(i.bg(60174577)));

            MenuEntryIcon menuEntryArcade = new MenuEntryIcon(
                Content.Load<Texture2D>(i.bg(60166337)), Content.Load<Texture2D>(i.bg(60174577)));

            MenuEntryIcon menuEntryScores = new MenuEntryIcon(
                Content.Load<Texture2D>(i.bg(60166302)), Content.Load<Texture2D>(i.bg(60174577)));

            MenuEntryIcon menuEntryCredits = new MenuEntryIcon(
                Content.Load<Texture2D>(i.bg(60166321)), Content.Load<Texture2D>(i.bg(60174577)));

            //Hook Up Menu Event Handlers
            menuEntryStory.Selected += new EventHandler<PlayerIndexEventArgs>(StoryMenuEntrySelected);
            menuEntryScores.Selected += new EventHandler<PlayerIndexEventArgs>(ScoresMenuEntrySelected);
            menuEntryArcade.Selected += new EventHandler<PlayerIndexEventArgs>(ArcadeMenuEntrySelected);
            menuEntryCredits.Selected += new EventHandler<PlayerIndexEventArgs>(CreditsMenuEntrySelected);

            //Add Menu Entries
            MenuEntries.Add(menuEntryStory);
            MenuEntries.Add(menuEntryArcade);
            MenuEntries.Add(menuEntryCredits);
            MenuEntries.Add(menuEntryScores);
        }

        //3)HANDLERS

        private void StoryMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Story and Scores build layouters with identical arguments; Story passes Game as the
            // target screen, Scores passes LocalScores.
            IMenuEntriesLayouter changeDifficultyLayouter = new GridMenuLayouter(3, 170, 170, new Vector2(128, 72));
            ScreenManager.AddScreen(new ChangeDifficultyMenuScreen(EDifficultyMenuScreen.Game, changeDifficultyLayouter),e.PlayerIndex);
        }

        private void ScoresMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            IMenuEntriesLayouter changeDifficultyLayouter = new GridMenuLayouter(3, 170, 170, new Vector2(128, 72));
            ScreenManager.AddScreen(new ChangeDifficultyMenuScreen(EDifficultyMenuScreen.LocalScores, changeDifficultyLayouter), e.PlayerIndex);
        }

        private void ArcadeMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Arcade and Credits share one layouter configuration, different from the difficulty
            // grid.
            IMenuEntriesLayouter arcadeLayouter = new GridMenuLayouter(1, 100, 164, new Vector2(128, 144));
            ScreenManager.AddScreen(new ArcadeMenuScreen(arcadeLayouter), e.PlayerIndex);
        }

        private void CreditsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            IMenuEntriesLayouter creditsLayouter = new GridMenuLayouter(1, 100, 164, new Vector2(128, 144));
            ScreenManager.AddScreen(new CreditMenuScreen(creditsLayouter), e.PlayerIndex);
        }

        protected void OnBuyGame(object sender, PlayerIndexEventArgs e)
        {
            // Passes the selecting player's index on to the inherited BuyGame.
            BuyGame(e.PlayerIndex);
        }

        protected override void OnCancel(PlayerIndex playerIndex)
        {
            
            // A confirmation box replaces a direct exit; if the player does not accept it, this
            // menu stays open.
            MessageMenuScreen messageBox = new MessageMenuScreen(i.bg(60166473), i.bg(60174835));

            messageBox.Accepted += exitMessageBoxAccepted;

            ScreenManager.AddScreen(messageBox,playerIndex);
        }

        void exitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            // Runs only from the message box's Accepted event.
            ScreenManager.Game.Exit();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // The base update runs every frame before the one-time music start.
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            if(!m_newMusic)
            {
                BaseAudio.Instance.PlayMusic(0);

                m_newMusic = true;
            }
        }
    }
}
