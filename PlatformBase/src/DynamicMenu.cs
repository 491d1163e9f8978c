/*
 * A context menu of up to four actions, one per gamepad face button (Y, X, B, A) with a keyboard
 * key for each, bound to an object and a hero that DynamicMenuManager sets when it chooses this
 * menu. HandleInput runs at most one action per call, checking Y first, then X, B and A, and
 * passes the triggering player, the object and the hero to the delegate. Draw stacks labels and
 * button icons upward from Position in the order A, B, X, Y, skipping slots whose label is null,
 * with the icons pulsing in size.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PlatformBase
{
    public class DynamicMenu
    {
        /// <summary>
        /// Supplies the SpriteBatch, through its ScreenManager, during Draw.
        /// </summary>
        protected DynamicMenuManager m_dynamicMenuManager;

        Base.IDescriptible m_object; // the object where the menu will be displayed
        HeroBase m_hero;

        /// <summary>
        /// Overwritten by the manager on each AddMenu; Draw starts the lowest row here and moves
        /// upward.
        /// </summary>
        Vector2 m_position;

        /// <summary>
        /// A null label only hides that slot in Draw; its action still fires in HandleInput if the
        /// delegate is set.
        /// </summary>
        protected string m_yString;
        protected string m_xString;
        protected string m_bString;
        protected string m_aString;

        //delegate for actions
        protected MenuAction m_yMenuAction;
        protected MenuAction m_xMenuAction;
        protected MenuAction m_bMenuAction;
        protected MenuAction m_aMenuAction;

        //ui
        SpriteFont m_font;
        SpriteFont m_titleFont;
        /// <summary>
        /// Drawn only for slots with a non-null label, so each labelled slot needs its texture set
        /// before Draw, since Draw reads its Width.
        /// </summary>
        Texture2D m_buttonA_tex;
        Texture2D m_buttonB_tex;
        Texture2D m_buttonX_tex;
        Texture2D m_buttonY_tex;
        /// <summary>
        /// Keyboard equivalents of Y, X, B and A; the constructor sets M, Enter, Delete and Space,
        /// and derived classes can change them.
        /// </summary>
        protected Keys m_yMenuKeyboard;
        protected Keys m_xMenuKeyboard;
        protected Keys m_bMenuKeyboard;
        protected Keys m_aMenuKeyboard;

        /// <summary>
        /// Any action may be null, which disables that button; the object, hero, fonts and textures
        /// are all assigned later through properties.
        /// </summary>
        public DynamicMenu(DynamicMenuManager a_dynamicMenuManager, string a_yString, string a_xString, string a_bString, string a_aString, MenuAction a_yMenuAction, MenuAction a_xMenuAction, MenuAction a_bMenuAction, MenuAction a_aMenuAction)
        {
            m_dynamicMenuManager = a_dynamicMenuManager;

            m_yString = a_yString;
            m_xString = a_xString;
            m_bString = a_bString;
            m_aString = a_aString;

            m_yMenuAction = a_yMenuAction;
            m_xMenuAction = a_xMenuAction;
            m_bMenuAction = a_bMenuAction;
            m_aMenuAction = a_aMenuAction;

            m_yMenuKeyboard = Keys.M;
            m_xMenuKeyboard = Keys.Enter;
            m_bMenuKeyboard = Keys.Delete;
            m_aMenuKeyboard = Keys.Space;
        }

        /// <summary>
        /// Returns true once one action has run and false when none of the enabled buttons or keys
        /// was newly pressed. Because of the Y, X, B, A order, a Y press wins if several arrive in
        /// the same frame. The gamepad button is checked first and the key only when the button was
        /// not newly pressed; playerIndex comes from whichever matched.
        /// </summary>
        public virtual bool HandleInput(PlayerIndex? a_controllingPlayer, Base.InputState a_input)
        {
            PlayerIndex playerIndex;
            if (m_yMenuAction != null && (a_input.IsNewButtonPress(Buttons.Y, a_controllingPlayer, out playerIndex) || 
                                          (a_input.IsNewKeyPress(m_yMenuKeyboard, a_controllingPlayer, out playerIndex))))
            {
                m_yMenuAction(playerIndex, m_object, m_hero);
            }
            else if (m_xMenuAction != null && (a_input.IsNewButtonPress(Buttons.X, a_controllingPlayer, out playerIndex) ||
                                               (a_input.IsNewKeyPress(m_xMenuKeyboard, a_controllingPlayer, out playerIndex))))
            {
                m_xMenuAction(playerIndex, m_object, m_hero);
            }
            else if (m_bMenuAction != null && (a_input.IsNewButtonPress(Buttons.B, a_controllingPlayer, out playerIndex) ||
                                               (a_input.IsNewKeyPress(m_bMenuKeyboard, a_controllingPlayer, out playerIndex))))
            {
                m_bMenuAction(playerIndex, m_object, m_hero);
            }
            else if (m_aMenuAction != null && (a_input.IsNewButtonPress(Buttons.A, a_controllingPlayer, out playerIndex) ||
                                               (a_input.IsNewKeyPress(m_aMenuKeyboard, a_controllingPlayer, out playerIndex))))
            {
                m_aMenuAction(playerIndex, m_object, m_hero);
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Begins and ends its own SpriteBatch pass, so it must not be called while the same batch
        /// is already begun.
        /// </summary>
        public void Draw(GameTime a_gameTime, Base.DisplayWindow a_displayWindow)
        {
            SpriteBatch spriteBatch = m_dynamicMenuManager.ScreenManager.SpriteBatch;
            Vector2 position = Position;

            spriteBatch.Begin();

            // Overrides may draw extra content first and, since position is passed by ref, move
            // the point where the button rows start.
            DrawDescription(ref position, a_displayWindow, spriteBatch);

            Color color = Color.White;
            // fontxecart is the upward step between rows, textxecart the icon's horizontal offset
            // left of its label and yecart a small downward nudge for the icon.
            int fontxecart = 28;
            int textxecart = -30;
            int yecart = 2;
            float scale = 1f;

            // Zero here, so the extra per-slot horizontal shifts used for A, B and Y add nothing.
            int deltaAnimationButtons = 0;
            int animationPower = 5;
            int animationBeat = 750;
            // ioffset ramps from 0 to 4 and wraps every 750 ms: 600 ms into a beat gives 5 * 600 /
            // 750 = 4, 100 ms gives 500 / 750 = 0. Inflate grows each icon by that many pixels on
            // every side around its center, making it pulse.
            int ioffset = animationPower * ((int)a_gameTime.TotalGameTime.TotalMilliseconds % animationBeat) / animationBeat;

            //a
            if (m_aString != null)
            {
                Rectangle r_aButton = new Rectangle((int)position.X + textxecart + deltaAnimationButtons, (int)position.Y + yecart,
                                                      m_buttonA_tex.Width, m_buttonA_tex.Height);
                r_aButton.Inflate(ioffset, ioffset);
                spriteBatch.DrawString(m_titleFont, m_aString, new Vector2(position.X + deltaAnimationButtons, position.Y), color, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.Draw(m_buttonA_tex, r_aButton, color);
                // Each drawn row moves the next one 28 pixels up, so A sits lowest and Y highest;
                // skipped slots leave no gap.
                position.Y -= fontxecart;
            }

            //b
            if (m_bString != null)
            {
                Rectangle r_bButton = new Rectangle((int)position.X + textxecart + 2 * deltaAnimationButtons, (int)position.Y + yecart,
                                                      m_buttonB_tex.Width, m_buttonB_tex.Height);
                r_bButton.Inflate(ioffset, ioffset);
                spriteBatch.DrawString(m_titleFont, m_bString, new Vector2(position.X + 2 * deltaAnimationButtons, position.Y), color, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.Draw(m_buttonB_tex, r_bButton, color);
                position.Y -= fontxecart;
            }

            //x
            if (m_xString != null)
            {
                Rectangle r_xButton = new Rectangle((int)position.X + textxecart, (int)position.Y + yecart,
                                                      m_buttonX_tex.Width, m_buttonX_tex.Height);
                r_xButton.Inflate(ioffset, ioffset);
                spriteBatch.DrawString(m_titleFont, m_xString, position, color, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.Draw(m_buttonX_tex, r_xButton, color);
                position.Y -= fontxecart;
            }
            
            //y
            if (m_yString != null)
            {
                Rectangle r_yButton = new Rectangle((int)position.X + textxecart + deltaAnimationButtons, (int)position.Y + yecart,
                                                      m_buttonY_tex.Width, m_buttonY_tex.Height);
                r_yButton.Inflate(ioffset, ioffset);
                spriteBatch.DrawString(m_titleFont, m_yString, new Vector2(position.X + deltaAnimationButtons, position.Y), color, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.Draw(m_buttonY_tex, r_yButton, color);
                position.Y -= fontxecart;
            }

            spriteBatch.End();
        }

        /// <summary>
        /// Hook for subclasses to draw the object's description inside the already begun batch;
        /// empty here.
        /// </summary>
        public virtual void DrawDescription(ref Vector2 a_pos, Base.DisplayWindow a_displayWindow, SpriteBatch a_spriteBatch)
        {
        }

        public Base.IDescriptible Object
        {
            get { return m_object; }
            set { m_object = value; }
        }

        public HeroBase Hero
        {
            get { return m_hero; }
            set { m_hero = value; }
        }

        //ui
        public SpriteFont TextSpriteFont
        {
            get { return m_font; }
            set { m_font = value; }
        }

        public SpriteFont TitleSpriteFont
        {
            get { return m_titleFont; }
            set { m_titleFont = value; }
        }

        public Texture2D ButtonA_tex
        {
            get { return m_buttonA_tex; }
            set { m_buttonA_tex = value; }
        }

        public Texture2D ButtonB_tex
        {
            get { return m_buttonB_tex; }
            set { m_buttonB_tex = value; }
        }

        public Texture2D ButtonX_tex
        {
            get { return m_buttonX_tex; }
            set { m_buttonX_tex = value; }
        }

        public Texture2D ButtonY_tex
        {
            get { return m_buttonY_tex; }
            set { m_buttonY_tex = value; }
        }

        public Vector2 Position
        {
            get { return m_position; }
            set { m_position = value; }
        }
    }
}
