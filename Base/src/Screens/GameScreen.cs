using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace Base
{
    /// <summary>
    /// One layer of the screen stack: a menu, the gameplay, a message box...
    /// </summary>
    public abstract class GameScreen
    {
        private ScreenManager m_screenManager;
        private PlayerIndex? m_controllingPlayer;
        private bool m_isPopup;
        private bool m_isCovered;

        public ScreenManager ScreenManager
        {
            get { return m_screenManager; }
            internal set { m_screenManager = value; }
        }

        /// <summary>
        /// The player who may act on this screen; null means any player.
        /// </summary>
        public PlayerIndex? ControllingPlayer
        {
            get { return m_controllingPlayer; }
            internal set { m_controllingPlayer = value; }
        }

        /// <summary>
        /// A popup shows over the screens below it without taking their place.
        /// </summary>
        public bool IsPopup
        {
            get { return m_isPopup; }
            protected set { m_isPopup = value; }
        }

        /// <summary>
        /// A screen covered by another one that is not a popup is not drawn.
        /// </summary>
        public bool IsCovered
        {
            get { return m_isCovered; }
        }

        public ContentManager Content
        {
            get { return ScreenManager.Game.Content; }
        }

        public virtual void LoadContent()
        {
        }

        /// <param name="otherScreenHasFocus">A screen above this one takes the input.</param>
        /// <param name="coveredByOtherScreen">A screen that is not a popup lies above this one.</param>
        public virtual void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            m_isCovered = coveredByOtherScreen;
        }

        /// <summary>
        /// Called only for the screen on top.
        /// </summary>
        public virtual void HandleInput(InputState input)
        {
        }

        public virtual void Draw(GameTime gameTime)
        {
        }

        public void ExitScreen()
        {
            ScreenManager.RemoveScreen(this);
        }
    }
}
