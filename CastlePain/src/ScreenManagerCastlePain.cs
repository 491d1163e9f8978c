/*
 * Screen manager that allows network session creation only when the screen list is not empty and
 * its last screen is not a GameplayScreen.
 */
using Microsoft.Xna.Framework;

using Base;

namespace CastlePain
{
    public class ScreenManagerCastlePain : ScreenManager
    {
        public ScreenManagerCastlePain(Game game) : base(game)
        {
            
        }

        public override bool NetworkSessionCreationIsAllowed()
        {
            if (screens.Count > 0)
            {
                if (screens[screens.Count - 1].GetType() != typeof(GameplayScreen))
                {
                    return true;
                }
            }
            
            // Also reached with an empty screen list.
            return false; 
        }
    }
}
