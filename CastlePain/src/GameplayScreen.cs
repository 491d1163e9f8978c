using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using PlatformBase;

namespace CastlePain
{
    /// <summary>
    /// Plays the castle at one difficulty until the hero's game status leaves Running, then
    /// hands over to the EndingScreen.
    /// </summary>
    public class GameplayScreen : GameScreen
    {
        private EGamerLevel m_gamerLevel;
        private Hero m_hero;
        private Level m_level;
        private DisplayWindow m_displayWindow;
        private float m_moveX;
        private bool m_aDown;
        private bool m_aReleased;

        public GameplayScreen(EGamerLevel a_gamerLevel)
        {
            m_gamerLevel = a_gamerLevel;
            m_displayWindow = new DisplayWindow();
        }

        /// <summary>
        /// Builds the hero, then the level around it, and puts the hero on the active checkpoint.
        /// </summary>
        public override void LoadContent()
        {
            m_hero = new Hero(Content, "textures/hero", "textures/hero");
            m_hero.PositionUpdater = new GravityPositionUpdater(Vector2.Zero, Vector2.Zero, 30.0f, CollisionStruct.DefaultGravity, 0.8f, 3.0f, 10.0f);

            m_level = new Level(Content, "textures/level", "textures/levelCollision", m_hero, m_gamerLevel);
            m_level.CollisionUpdater = new RefinedCollisionUpdater(m_level, m_hero, true);

            m_hero.LocalPosition = m_hero.CurrentCheckPointManager.ActiveCheckPoint.LocalPosition;
        }

        /// <summary>
        /// Left and right move the hero, A acts on what the hero touches, back opens the quit box.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            PlayerIndex playerIndex;

            if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                MessageMenuScreen quitBox = new MessageMenuScreen("Pause", "Leave the castle?");
                quitBox.Accepted += QuitBoxAccepted;
                ScreenManager.AddScreen(quitBox, playerIndex);
                return;
            }

            GamePadState gamePadState = input.CurrentGamePadStates[(int)(ControllingPlayer ?? PlayerIndex.One)];
            m_moveX = gamePadState.ThumbSticks.Left.X;

            if (input.IsDown(Keys.Left, Buttons.DPadLeft, ControllingPlayer))
            {
                m_moveX = -1.0f;
            }
            else if (input.IsDown(Keys.Right, Buttons.DPadRight, ControllingPlayer))
            {
                m_moveX = 1.0f;
            }

            m_aDown = input.IsDown(Keys.Space, Buttons.A, ControllingPlayer);
        }

        private void QuitBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            ReturnToMainMenu(ScreenManager);
        }

        /// <summary>
        /// Clears the screens and starts again from the main menu.
        /// </summary>
        public static void ReturnToMainMenu(ScreenManager a_screenManager)
        {
            foreach (GameScreen screen in a_screenManager.GetScreens())
            {
                screen.ExitScreen();
            }

            a_screenManager.AddScreen(new CastlePainBackgroundScreen(), null);
            a_screenManager.AddScreen(new MainMenuScreen(new GridMenuLayouter(3, 170, 170, new Vector2(128, 72))), null);
        }

        /// <summary>
        /// One step of play, paused while another screen has the focus.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            if (otherScreenHasFocus)
            {
                return;
            }

            // A hidden hero waits for its effect to end, keeping its state, as in LevelBase.
            // The contacts come first, so that a jump started by the input is not repulsed
            // before the hero moves.
            if (m_hero.Visible)
            {
                m_level.HandleCollision(m_hero);
            }

            m_hero.HandleEntry(m_moveX, 0.0f, (float)gameTime.ElapsedGameTime.TotalSeconds);
            HandleAPressed();

            m_hero.Update(gameTime);
            m_level.Update(gameTime);
            m_hero.PlayTime += gameTime.ElapsedGameTime;

            if (m_hero.GameStatus != EGameStatus.Running)
            {
                ExitScreen();
                ScreenManager.AddScreen(new EndingScreen(m_hero, m_gamerLevel), ControllingPlayer);
            }
        }

        /// <summary>
        /// While A is held, each input handler the hero touches gets it; a handler that resolves
        /// A only after a release gets it once per press.
        /// </summary>
        private void HandleAPressed()
        {
            if (!m_aDown)
            {
                m_aReleased = true;
                return;
            }

            bool resolved = false;

            foreach (CollisionStruct collisionStruct in m_hero.CollisionStructList)
            {
                IInputHandler inputHandler = collisionStruct.Object as IInputHandler;

                if (inputHandler == null)
                {
                    continue;
                }

                if (!inputHandler.OnlyResolveAButtonIfHasBeenReleased())
                {
                    inputHandler.HandleAPressed(m_hero, collisionStruct);
                }
                else if (m_aReleased)
                {
                    inputHandler.HandleAPressed(m_hero, collisionStruct);
                    resolved = true;
                }
            }

            if (resolved)
            {
                m_aReleased = false;
            }
        }

        public override void Draw(GameTime gameTime)
        {
            ScreenManager.SpriteBatch.Begin();
            m_level.Draw(ScreenManager.SpriteBatch, m_displayWindow);
            m_hero.Draw(ScreenManager.SpriteBatch, m_displayWindow);
            m_level.DrawNearest(ScreenManager.SpriteBatch, m_displayWindow);
            ScreenManager.SpriteBatch.End();
        }

        public Hero CurrentHero
        {
            get { return m_hero; }
        }

        public Level CurrentLevel
        {
            get { return m_level; }
        }
    }
}
