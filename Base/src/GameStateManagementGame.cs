using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;

namespace Base
{
    /// <summary>
    /// Game with a screen manager, a save file and the trial and marketplace handling of
    /// GamerServices.
    /// </summary>
    public class GameStateManagementGame : Game
    {
        private static bool ms_realMarketPlace;

        protected GraphicsDeviceManager graphics;
        protected ScreenManager screenManager;
        protected Storage storage;

        private bool m_trialModeExited;

        public GameStateManagementGame(EFps a_fps)
        {
            Content.RootDirectory = "Content";

            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;

            TargetElapsedTime = TimeSpan.FromTicks(TimeSpan.TicksPerSecond / (int)a_fps);
        }

        protected override void Initialize()
        {
            screenManager = CreateScreenManager(this);
            Components.Add(screenManager);

            storage = AttachStorage(this, false);

            base.Initialize();
        }

        protected virtual ScreenManager CreateScreenManager(Game a_game)
        {
            return new ScreenManager(a_game);
        }

        /// <summary>
        /// Returns the game's save file; none by default.
        /// </summary>
        protected virtual Storage AttachStorage(Game a_game, bool a_autosave)
        {
            return null;
        }

        /// <summary>
        /// Whether BuyGame opens the marketplace.
        /// </summary>
        protected void SetRealMarketPlace(bool a_realMarketPlace)
        {
            ms_realMarketPlace = a_realMarketPlace;
        }

        public static bool RealMarketPlace
        {
            get { return ms_realMarketPlace; }
        }

        protected bool IsTrialMode()
        {
            return Guide.IsTrialMode;
        }

        /// <summary>
        /// Called once the game is no longer a trial.
        /// </summary>
        protected void OnExitingTrialMode(object a_sender)
        {
            m_trialModeExited = true;
        }

        protected override void Update(GameTime gameTime)
        {
            // A purchase made during play ends the trial.
            if (!m_trialModeExited && !IsTrialMode())
            {
                OnExitingTrialMode(this);
            }

            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            base.Draw(gameTime);
        }
    }
}
