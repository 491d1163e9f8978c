/*
 * Drives the main menu with simulated key presses and checks three rules: Escape opens a quit box
 * that only flags an exit when accepted, the arcade menu's music entry toggles the player volume,
 * and network sessions are allowed only while the game screen is not on top and some screen
 * exists. Every test starts and ends with ReturnToMainMenu and restores any global state it
 * touched in a finally, because all test classes share the one game from GameFixture.
 */
using System.Collections.Generic;
using System.Reflection;
using Base;
using CastlePain;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The "Game" collection gives this class the same GameFixture as the other test classes, and
    /// with parallelization off the tests run one after another on that game.
    /// </summary>
    [Collection("Game")]
    public class GameMenuTests
    {
        private GameFixture m_fixture;
        private ScreenManager m_screenManager;

        public GameMenuTests(GameFixture a_fixture)
        {
            m_fixture = a_fixture;
            m_screenManager = a_fixture.ScreenManager;
        }

        /// <summary>
        /// Game.Exit only raises MonoGame's private _shouldExit flag (and _suppressDraw); the next
        /// Tick would then close the platform. No Tick runs here, and the flags are put back so the
        /// shared game keeps running.
        /// </summary>
        [Fact]
        public void BackOnTheMainMenuOpensTheQuitBoxWhichExitsOnlyWhenAccepted()
        {
            FieldInfo shouldExit = typeof(Game).GetField("_shouldExit", BindingFlags.NonPublic | BindingFlags.Instance);
            FieldInfo suppressDraw = typeof(Game).GetField("_suppressDraw", BindingFlags.NonPublic | BindingFlags.Instance);
            GameplayScreen.ReturnToMainMenu(m_screenManager);

            try
            {
                GameDriver.Press(m_screenManager, Keys.Escape);
                Assert.IsType<MessageMenuScreen>(GameDriver.Top(m_screenManager));
                GameDriver.Press(m_screenManager, Keys.Escape);
                Assert.IsType<MainMenuScreen>(GameDriver.Top(m_screenManager));
                Assert.False((bool)shouldExit.GetValue(m_fixture.Game));

                GameDriver.Press(m_screenManager, Keys.Escape);
                GameDriver.Press(m_screenManager, Keys.Enter);
                // Accepting with Enter only sets the flag; the main menu stays on top because no
                // Tick runs to close the game.
                Assert.IsType<MainMenuScreen>(GameDriver.Top(m_screenManager));
                Assert.True((bool)shouldExit.GetValue(m_fixture.Game));
            }
            finally
            {
                shouldExit.SetValue(m_fixture.Game, false);
                suppressDraw.SetValue(m_fixture.Game, false);
                GameplayScreen.ReturnToMainMenu(m_screenManager);
            }
        }

        [Fact]
        public void MusicEntryOfTheArcadeMenuSwitchesTheMusicOffAndBackOn()
        {
            float volume = MediaPlayer.Volume;
            float volumeRecord = BaseAudio.MediaPlayerVolumeRecord;
            GameplayScreen.ReturnToMainMenu(m_screenManager);

            try
            {
                MediaPlayer.Volume = 1.0f;
                // The record differs from the current volume so the test can tell where switching
                // back on takes its value from: 0.5 comes back, not 1.0.
                BaseAudio.MediaPlayerVolumeRecord = 0.5f;

                GameDriver.Press(m_screenManager, Keys.Right);
                GameDriver.Press(m_screenManager, Keys.Enter);
                ArcadeMenuScreen arcade = Assert.IsType<ArcadeMenuScreen>(GameDriver.Top(m_screenManager));
                // MenuEntries is not public on MenuScreen; Private looks for a field of that name
                // first, then a property.
                IList<MenuEntry> entries = GameDriver.Private<IList<MenuEntry>>(arcade, typeof(MenuScreen), "MenuEntries");
                MusicMenuEntry musicEntry = Assert.IsType<MusicMenuEntry>(entries[1]);
                // Only the On or Off ending of the entry's text changes between toggles.
                Assert.Equal("60166858On", musicEntry.Text);

                // Down moves the selection from the first entry to the music entry at index 1.
                GameDriver.Press(m_screenManager, Keys.Down);
                GameDriver.Press(m_screenManager, Keys.Enter);
                Assert.Equal(0.0f, MediaPlayer.Volume);
                Assert.Equal("60166858Off", musicEntry.Text);

                GameDriver.Press(m_screenManager, Keys.Enter);
                Assert.Equal(0.5f, MediaPlayer.Volume);
                Assert.Equal("60166858On", musicEntry.Text);
            }
            finally
            {
                MediaPlayer.Volume = volume;
                BaseAudio.MediaPlayerVolumeRecord = volumeRecord;
                GameplayScreen.ReturnToMainMenu(m_screenManager);
            }
        }

        [Fact]
        public void NetworkSessionsAreRefusedWithTheGameOnTopOrNoScreen()
        {
            GameplayScreen.ReturnToMainMenu(m_screenManager);

            try
            {
                Assert.True(m_screenManager.NetworkSessionCreationIsAllowed());

                GameDriver.Play(m_screenManager, EGamerLevel.Easy);
                Assert.False(m_screenManager.NetworkSessionCreationIsAllowed());

                GameDriver.Press(m_screenManager, Keys.Escape);
                Assert.IsType<MessageMenuScreen>(GameDriver.Top(m_screenManager));
                // With the message box over the game, creation is allowed again, so having a
                // GameplayScreen in the stack does not by itself refuse it.
                Assert.True(m_screenManager.NetworkSessionCreationIsAllowed());

                foreach (GameScreen screen in m_screenManager.GetScreens())
                {
                    screen.ExitScreen();
                }

                Assert.False(m_screenManager.NetworkSessionCreationIsAllowed());
            }
            finally
            {
                GameplayScreen.ReturnToMainMenu(m_screenManager);
            }
        }
    }
}
