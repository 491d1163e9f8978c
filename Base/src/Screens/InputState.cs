/*
 * Keeps two snapshots of the keyboard and of all four gamepads, so a press counts only on the
 * frame it begins, and turns them into menu actions. Update must run once per frame before any
 * query. The queries then compare the current state with the last one, and each menu action
 * combines a key, a d-pad or face button and, for directions, the left thumbstick. Methods that
 * take a controlling player report through an out parameter which player acted, so a screen can
 * pass that index on to the next one.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Base
{
    /// <summary>
    /// Keyboard and gamepad states of this frame and the last one. The keyboard stands in for
    /// any player: arrows are the d-pad, Enter or Space is A, Escape is B (back).
    /// </summary>
    public class InputState
    {
        /// <summary>
        /// Sizes both gamepad arrays; Update and the button loops read pads 0 to 3 as
        /// PlayerIndex.One to Four.
        /// </summary>
        public const int MaxInputs = 4;

        public KeyboardState CurrentKeyboardState;
        public KeyboardState LastKeyboardState;
        public readonly GamePadState[] CurrentGamePadStates = new GamePadState[MaxInputs];
        public readonly GamePadState[] LastGamePadStates = new GamePadState[MaxInputs];

        public void Update()
        {
            // Last must take the old current before current is refreshed; in the other order both
            // would hold this frame and no new press would ever be seen. Before the first Update
            // both are default, with nothing down.
            LastKeyboardState = CurrentKeyboardState;
            CurrentKeyboardState = Keyboard.GetState();

            for (int i = 0; i < MaxInputs; ++i)
            {
                LastGamePadStates[i] = CurrentGamePadStates[i];
                CurrentGamePadStates[i] = GamePad.GetState((PlayerIndex)i);
            }
        }

        /// <summary>
        /// Whether a key went down this frame; the keyboard answers for the controlling player,
        /// or for player one when any player may act.
        /// </summary>
        public bool IsNewKeyPress(Keys a_key, PlayerIndex? a_controllingPlayer, out PlayerIndex a_playerIndex)
        {
            // The keyboard is not tied to a pad, so it always reports the controlling player, or
            // One when that is null.
            a_playerIndex = a_controllingPlayer ?? PlayerIndex.One;
            return CurrentKeyboardState.IsKeyDown(a_key) && LastKeyboardState.IsKeyUp(a_key);
        }

        /// <summary>
        /// Whether a button went down this frame on the controlling player's pad, or on any pad.
        /// </summary>
        public bool IsNewButtonPress(Buttons a_button, PlayerIndex? a_controllingPlayer, out PlayerIndex a_playerIndex)
        {
            for (int i = 0; i < MaxInputs; ++i)
            {
                a_playerIndex = (PlayerIndex)i;

                // With no controlling player every pad is checked, and the first one that was
                // newly pressed (the lowest index) wins; otherwise only that player's pad can
                // match.
                if ((a_controllingPlayer == null || a_controllingPlayer == a_playerIndex)
                    && CurrentGamePadStates[i].IsButtonDown(a_button) && LastGamePadStates[i].IsButtonUp(a_button))
                {
                    return true;
                }
            }

            // The out value must be set on every path; when nothing was pressed it falls back the
            // same way the keyboard does.
            a_playerIndex = a_controllingPlayer ?? PlayerIndex.One;
            return false;
        }

        /// <summary>
        /// Whether a key or a button is held now.
        /// </summary>
        public bool IsDown(Keys a_key, Buttons a_button, PlayerIndex? a_controllingPlayer)
        {
            if (CurrentKeyboardState.IsKeyDown(a_key))
            {
                return true;
            }

            for (int i = 0; i < MaxInputs; ++i)
            {
                if ((a_controllingPlayer == null || a_controllingPlayer == (PlayerIndex)i)
                    && CurrentGamePadStates[i].IsButtonDown(a_button))
                {
                    return true;
                }
            }

            return false;
        }

        private bool IsNewPress(Keys a_key, Buttons a_button, PlayerIndex? a_controllingPlayer, out PlayerIndex a_playerIndex)
        {
            // Short-circuit: when the key is newly down the pads are not checked, and the out
            // index is the keyboard's.
            return IsNewKeyPress(a_key, a_controllingPlayer, out a_playerIndex)
                || IsNewButtonPress(a_button, a_controllingPlayer, out a_playerIndex);
        }

        public bool IsMenuSelect(PlayerIndex? a_controllingPlayer, out PlayerIndex a_playerIndex)
        {
            return IsNewPress(Keys.Space, Buttons.A, a_controllingPlayer, out a_playerIndex)
                || IsNewPress(Keys.Enter, Buttons.Start, a_controllingPlayer, out a_playerIndex);
        }

        public bool IsMenuCancel(PlayerIndex? a_controllingPlayer, out PlayerIndex a_playerIndex)
        {
            // Back has no keyboard twin, so it is tested only on the pads.
            return IsNewPress(Keys.Escape, Buttons.B, a_controllingPlayer, out a_playerIndex)
                || IsNewButtonPress(Buttons.Back, a_controllingPlayer, out a_playerIndex);
        }

        private bool IsNewDirectionPress(Keys a_key, Buttons a_dPadButton, Buttons a_thumbstickButton, PlayerIndex? a_controllingPlayer)
        {
            PlayerIndex playerIndex;
            // The player index is discarded, because moves only shift the selection and callers
            // need no index.
            return IsNewPress(a_key, a_dPadButton, a_controllingPlayer, out playerIndex)
                || IsNewButtonPress(a_thumbstickButton, a_controllingPlayer, out playerIndex);
        }

        public bool IsMenuUp(PlayerIndex? a_controllingPlayer)
        {
            return IsNewDirectionPress(Keys.Up, Buttons.DPadUp, Buttons.LeftThumbstickUp, a_controllingPlayer);
        }

        public bool IsMenuDown(PlayerIndex? a_controllingPlayer)
        {
            return IsNewDirectionPress(Keys.Down, Buttons.DPadDown, Buttons.LeftThumbstickDown, a_controllingPlayer);
        }

        public bool IsMenuLeft(PlayerIndex? a_controllingPlayer)
        {
            return IsNewDirectionPress(Keys.Left, Buttons.DPadLeft, Buttons.LeftThumbstickLeft, a_controllingPlayer);
        }

        public bool IsMenuRight(PlayerIndex? a_controllingPlayer)
        {
            return IsNewDirectionPress(Keys.Right, Buttons.DPadRight, Buttons.LeftThumbstickRight, a_controllingPlayer);
        }
    }
}
