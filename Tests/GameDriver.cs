using System;
using System.Linq;
using System.Reflection;
using Base;
using CastlePain;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using PlatformBase;

namespace Tests
{
    /// <summary>
    /// Drives the shared game's screens without a keyboard, one 33 ms frame at a time.
    /// </summary>
    public static class GameDriver
    {
        public static readonly GameTime Frame = new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(33));

        public static void Step(ScreenManager a_screenManager, int a_frames)
        {
            for (int frame = 0; frame < a_frames; ++frame)
            {
                a_screenManager.UpdateScreens(Frame);
            }
        }

        /// <summary>
        /// One frame with the key just pressed, then the key is released.
        /// </summary>
        public static void Press(ScreenManager a_screenManager, Keys a_key)
        {
            a_screenManager.Input.LastKeyboardState = new KeyboardState();
            a_screenManager.Input.CurrentKeyboardState = new KeyboardState(a_key);
            a_screenManager.UpdateScreens(Frame);
            a_screenManager.Input.CurrentKeyboardState = new KeyboardState();
        }

        public static GameScreen Top(ScreenManager a_screenManager)
        {
            return a_screenManager.GetScreens().Last();
        }

        /// <summary>
        /// Starts a game the way the difficulty menu does.
        /// </summary>
        public static GameplayScreen Play(ScreenManager a_screenManager, EGamerLevel a_gamerLevel)
        {
            GameplayScreen screen = new GameplayScreen(a_gamerLevel);
            a_screenManager.AddScreen(screen, null);
            return screen;
        }

        /// <summary>
        /// Puts the hero on an object of the level and plays one frame.
        /// </summary>
        public static void Touch(ScreenManager a_screenManager, Hero a_hero, Movable a_target)
        {
            a_hero.LocalPosition = a_target.LocalPosition;
            Step(a_screenManager, 1);
        }

        /// <summary>
        /// Plays until the hero's game is over, or the frames run out.
        /// </summary>
        public static void PlayToTheEnd(ScreenManager a_screenManager, Hero a_hero, int a_maxFrames)
        {
            for (int frame = 0; frame < a_maxFrames && a_hero.GameStatus == EGameStatus.Running; ++frame)
            {
                Step(a_screenManager, 1);
            }
        }

        /// <summary>
        /// Reads a field or property that the game keeps to itself.
        /// </summary>
        public static T Private<T>(object a_object, Type a_declaringType, string a_name)
        {
            BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
            FieldInfo field = a_declaringType.GetField(a_name, flags);

            if (field != null)
            {
                return (T)field.GetValue(a_object);
            }

            return (T)a_declaringType.GetProperty(a_name, flags).GetValue(a_object);
        }
    }
}
