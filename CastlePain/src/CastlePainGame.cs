using Microsoft.Xna.Framework;
using Base;
using Highscores2;

namespace CastlePain
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class CastlePainGameStateManagementGame : PlatformBase.PlatformBaseGame
    {
        public CastlePainGameStateManagementGame()
            : base(EFps.FPS30)
        {
        }

        protected override ScreenManager CreateScreenManager(Game game)
        {
            return new ScreenManagerCastlePain(this);
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            SetRealMarketPlace(true);

            if (!IsTrialMode())
            {
                OnExitingTrialMode(this);
            }

            PlatformanceBase.PlatformanceCompletionEnum.m_Creator = new CastlePainCompletionEnumCreator();

            EndingScreen.m_GameOverPictures = new string[]
            {
                "textures/backgrounds/ends/gameOver/Ghost",
                "textures/backgrounds/ends/gameOver/Volcano",
                "textures/backgrounds/ends/gameOver/Bats",
                "textures/backgrounds/ends/gameOver/Pusher",
                "textures/backgrounds/ends/gameOver/Foragor",
                "textures/backgrounds/ends/gameOver/Foragor",
                "textures/backgrounds/ends/gameOver/Windmill",
                "textures/backgrounds/ends/gameOver/Birds",
                "textures/backgrounds/ends/gameOver/Pool",
                "textures/backgrounds/ends/gameOver/Trolley",
                "textures/backgrounds/ends/gameOver/Chimney",
                "textures/backgrounds/ends/gameOver/LeavePrincess",
            };
            EndingScreen.m_DemoOverPicture = "textures/backgrounds/ends/demoOver/demoOver";

            screenManager.AddScreen(new CastlePainBackgroundScreen(), null);

            AddMainMenuScreen();
        }

        protected override Storage AttachStorage(Game a_game, bool a_autosave)
        {
            return CastlePainStorage.Attach(this, false/*autosave*/);
        }
        private void AddMainMenuScreen()
        {
            // Activate the first screens.
            IMenuEntriesLayouter layouter
                            = new GridMenuLayouter(3, 170, 170, new Vector2(128, 72));

            screenManager.AddScreen(new MainMenuScreen(layouter), null);
        }
    }
#if WINDOWS || XBOX
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            using (GameStateManagementGame game = new CastlePainGameStateManagementGame())
            {
                game.Run();
            }
        }
    }
#endif
}
