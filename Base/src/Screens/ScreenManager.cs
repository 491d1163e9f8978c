using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    /// <summary>
    /// Stack of screens: every screen is updated, the ones not covered are drawn from the bottom
    /// up, and the top one takes the input.
    /// </summary>
    public class ScreenManager : DrawableGameComponent
    {
        protected List<GameScreen> screens = new List<GameScreen>();
        private List<GameScreen> m_screensToUpdate = new List<GameScreen>();
        private InputState m_input = new InputState();
        private SpriteBatch m_spriteBatch;
        private SpriteFont m_font;
        private Texture2D m_blankTexture;
        private bool m_isInitialized;

        public ScreenManager(Game game) : base(game)
        {
        }

        public SpriteBatch SpriteBatch
        {
            get { return m_spriteBatch; }
        }

        /// <summary>
        /// Font shared by the menus.
        /// </summary>
        public SpriteFont Font
        {
            get { return m_font; }
        }

        /// <summary>
        /// A white pixel, to fill rectangles.
        /// </summary>
        public Texture2D BlankTexture
        {
            get { return m_blankTexture; }
        }

        public InputState Input
        {
            get { return m_input; }
        }

        public override void Initialize()
        {
            base.Initialize();
            m_isInitialized = true;
        }

        protected override void LoadContent()
        {
            m_spriteBatch = new SpriteBatch(GraphicsDevice);
            m_font = Game.Content.Load<SpriteFont>("fonts/menu");
            m_blankTexture = new Texture2D(GraphicsDevice, 1, 1);
            m_blankTexture.SetData(new Color[] { Color.White });

            foreach (GameScreen screen in screens)
            {
                screen.LoadContent();
            }
        }

        public override void Update(GameTime gameTime)
        {
            m_input.Update();
            UpdateScreens(gameTime);
        }

        /// <summary>
        /// Updates the screens from the top down; only the top screen handles the input.
        /// </summary>
        public void UpdateScreens(GameTime gameTime)
        {
            m_screensToUpdate.Clear();
            m_screensToUpdate.AddRange(screens);

            bool otherScreenHasFocus = false;
            bool coveredByOtherScreen = false;

            while (m_screensToUpdate.Count > 0)
            {
                GameScreen screen = m_screensToUpdate[m_screensToUpdate.Count - 1];
                m_screensToUpdate.RemoveAt(m_screensToUpdate.Count - 1);

                screen.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

                if (!otherScreenHasFocus)
                {
                    screen.HandleInput(m_input);
                    otherScreenHasFocus = true;
                }

                if (!screen.IsPopup)
                {
                    coveredByOtherScreen = true;
                }
            }
        }

        public override void Draw(GameTime gameTime)
        {
            foreach (GameScreen screen in screens)
            {
                if (!screen.IsCovered)
                {
                    screen.Draw(gameTime);
                }
            }
        }

        /// <param name="a_controllingPlayer">The player who may act on it; null for any.</param>
        public void AddScreen(GameScreen a_screen, PlayerIndex? a_controllingPlayer)
        {
            a_screen.ControllingPlayer = a_controllingPlayer;
            a_screen.ScreenManager = this;

            if (m_isInitialized)
            {
                a_screen.LoadContent();
            }

            screens.Add(a_screen);
        }

        public void RemoveScreen(GameScreen a_screen)
        {
            screens.Remove(a_screen);
            m_screensToUpdate.Remove(a_screen);
        }

        public GameScreen[] GetScreens()
        {
            return screens.ToArray();
        }

        /// <summary>
        /// Whether a network session may be created now.
        /// </summary>
        public virtual bool NetworkSessionCreationIsAllowed()
        {
            return true;
        }
    }
}
