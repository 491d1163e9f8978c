using Microsoft.Xna.Framework;

namespace Base
{
    /// <summary>
    /// Object updated once per frame.
    /// </summary>
    public interface IUpdatable
    {
        /// <summary>
        /// Returns whether an update was actually executed.
        /// </summary>
        bool Update(GameTime gameTime);
    }
}
