/*
 * Keeps at most one dynamic menu per frame: EnterFrame clears it, AddMenu calls during the frame
 * keep the candidate whose object has the highest layer, and HandleInput and Draw then forward to
 * whichever menu won, doing nothing when none was added. The chosen menu is bound to its object
 * and hero and placed at one fixed screen position.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace PlatformBase
{
	public class DynamicMenuManager
	{
        GraphicsDevice m_graphicsDevice;
        ContentManager m_content;
        Base.ScreenManager m_screenManager;
        DynamicMenu m_menu;
        /// <summary>
        /// Shared by every menu; AddMenu overwrites each chosen menu's Position with it.
        /// </summary>
        static Vector2 ms_ingameDynamicMenuPos = new Vector2(110, 240);

        public DynamicMenuManager(GraphicsDevice a_graphicsDevice, Base.ScreenManager a_screenManager, ContentManager a_content)
        {
            m_graphicsDevice = a_graphicsDevice;
            m_content = a_content;
            m_screenManager = a_screenManager;
        }

        public void EnterFrame()
        {
            m_menu = null;
        }

        public void AddMenu(DynamicMenu a_menu, Base.IDescriptible a_object, HeroBase a_hero)
        {
            //is there an object into the menu already
            //and is the object in the menu further than the new one?
            if ((m_menu != null) && (a_object.GetLayer() <= m_menu.Object.GetLayer()))
            {
                return;
            }

            a_menu.Object = a_object;
            a_menu.Hero = a_hero;
            m_menu = a_menu;
            m_menu.Position = ms_ingameDynamicMenuPos;
        }

        public void EndFrame(GameTime a_gameTime)
        {
        }

        public bool HandleInput(PlayerIndex? a_controllingPlayer, Base.InputState a_input)
        {
            return (m_menu != null) && m_menu.HandleInput(a_controllingPlayer, a_input);
        }

        public void Draw(GameTime a_gameTime, Base.DisplayWindow a_displayWindow)
        {
            if (m_menu != null)
            {
                m_menu.Draw(a_gameTime, a_displayWindow);
            }
        }

        public Base.ScreenManager ScreenManager
        {
            get { return m_screenManager; }
        }
	}
}
