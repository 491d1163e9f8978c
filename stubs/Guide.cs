// Stand-in for Xbox LIVE's Guide (Microsoft.Xna.Framework.GamerServices), which MonoGame does
// not have. The game is always a trial: only a test's own call to SimulateTrialMode changes that,
// and the marketplace sells nothing.
namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        private static bool ms_isTrialMode = true;

        public static bool IsTrialMode
        {
            get { return ms_isTrialMode; }
        }

        /// <summary>
        /// For tests only.
        /// </summary>
        public static bool SimulateTrialMode
        {
            set { ms_isTrialMode = value; }
        }

        /// <summary>
        /// Opens the marketplace for a player; this stand-in buys nothing.
        /// </summary>
        public static void ShowMarketplace(PlayerIndex a_player)
        {
        }
    }
}
