using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    /// <summary>
    /// Animates the picture of a Drawable.
    /// </summary>
    public interface ITextureUpdater : IUpdatable
    {
        Texture2D GetTexture();
        void SetTexture(Texture2D a_texture);
    }
}
