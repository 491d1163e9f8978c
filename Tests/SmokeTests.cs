/*
 * Checks the screen stack the game has after GameFixture's first frame: the background screen at
 * the bottom with the main menu right above it.
 */
using Base;
using CastlePain;
using Xunit;

namespace Tests
{
    [Collection("Game")]
    public class SmokeTests
    {
        private GameFixture m_fixture;

        public SmokeTests(GameFixture a_fixture)
        {
            m_fixture = a_fixture;
        }

        [Fact]
        public void StartShowsTheMainMenuOverTheBackground()
        {
            GameScreen[] screens = m_fixture.ScreenManager.GetScreens();
            Assert.IsType<CastlePainBackgroundScreen>(screens[0]);
            Assert.IsType<MainMenuScreen>(screens[1]);
        }
    }
}
