using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;

namespace Base
{
    /// <summary>
    /// Menu screen that can send the player to the marketplace to buy the game.
    /// </summary>
    public abstract class BuyGameMenuScreen : MenuScreen
    {
        public BuyGameMenuScreen(IMenuEntriesLayouter a_layouter) : base(a_layouter)
        {
        }

        /// <summary>
        /// Opens the marketplace, if the game uses the real one and is still a trial.
        /// </summary>
        protected void BuyGame(PlayerIndex a_playerIndex)
        {
            if (GameStateManagementGame.RealMarketPlace && Guide.IsTrialMode)
            {
                Guide.ShowMarketplace(a_playerIndex);
            }
        }
    }
}
