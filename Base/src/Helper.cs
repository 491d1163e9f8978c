using Microsoft.Xna.Framework;

namespace Base
{
    public static class Helper
    {
        /// <summary>
        /// Game time handed to updates that do not depend on time, such as collision tests.
        /// </summary>
        public static GameTime ms_fakeGameTime = new GameTime();
    }
}
