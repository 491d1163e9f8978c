using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    /// <summary>
    /// Root of every visible object: a picture placed by its sprite rectangle, with a visibility,
    /// a rotation, a draw layer, optional texture and visibility animators, and a pool handle.
    /// </summary>
    public class Drawable
    {
        /// <summary>
        /// Position and size of the picture in level coordinates.
        /// </summary>
        protected Rectangle m_spriteRectangle;

        private Texture2D m_pictureTex;
        private bool m_visible;
        private float m_rotation;
        private Point m_rotationCenter;
        private int m_layer;
        private PooledStruct m_pooledStruct;
        private ITextureUpdater m_textureUpdater;
        private IVisibilityUpdater m_visibilityUpdater;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="content">Content reserved.</param>
        /// <param name="pictureName">Visual's file name; null or empty means no picture.</param>
        public Drawable(ContentManager content, string pictureName)
        {
            Texture2D pictureTex = null;

            if (!string.IsNullOrEmpty(pictureName))
            {
                pictureTex = content.Load<Texture2D>(pictureName);
            }

            Construct(pictureTex);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="content">Content reserved.</param>
        /// <param name="a_pictureTex">Loaded visual.</param>
        public Drawable(ContentManager content, Texture2D a_pictureTex)
        {
            Construct(a_pictureTex);
        }

        private void Construct(Texture2D a_pictureTex)
        {
            // Set through the field: subclasses are not built yet, so no callback may run here.
            m_visible = true;
            m_pooledStruct = PooledStruct.ms_pooledStructNotUsed;
            PictureTex = a_pictureTex;
        }

        /// <summary>
        /// Takes the Drawable out of a MemoryPool: it is now addressed by its handle.
        /// </summary>
        public virtual void Lock(int a_poolIndex, int a_objectIndex)
        {
            m_pooledStruct = new PooledStruct(a_poolIndex, a_objectIndex);
        }

        /// <summary>
        /// Gives the Drawable back to its MemoryPool.
        /// </summary>
        public virtual void Unlock()
        {
            m_pooledStruct = PooledStruct.ms_pooledStructNotUsed;
        }

        /// <summary>
        /// Callback executed when Visible changes.
        /// </summary>
        public virtual void OnVisibilityChanged()
        {
        }

        /// <summary>
        /// Whether Draw turns the picture by Rotation around RotationCenter.
        /// </summary>
        public virtual bool HasRotationScope()
        {
            return false;
        }

        /// <summary>
        /// Damages the Drawable. The picture is shared content, so it is left as it is; subclasses
        /// damage their own data.
        /// </summary>
        public virtual void Damage(Texture2D a_tex, Color[] a_impactTextureData, Point a_position)
        {
        }

        /// <summary>
        /// Runs the visibility animator, then, while visible, the texture animator, and takes
        /// their results.
        /// </summary>
        /// <returns>Whether an animator was updated.</returns>
        public virtual bool Update(GameTime gameTime)
        {
            bool updated = false;

            if (VisibilityUpdater != null)
            {
                updated |= VisibilityUpdater.Update(gameTime);
                Visible = VisibilityUpdater.GetVisibility();
            }

            // A hidden Drawable keeps its animation where it stopped.
            if (TextureUpdater != null && Visible)
            {
                updated |= TextureUpdater.Update(gameTime);
                PictureTex = TextureUpdater.GetTexture();
            }

            return updated;
        }

        /// <summary>
        /// Draws the picture through the display window, if visible.
        /// </summary>
        public virtual void Draw(SpriteBatch spriteBatch, DisplayWindow a_displayWindow)
        {
            if (!Visible || PictureTex == null)
            {
                return;
            }

            Vector2 position = new Vector2(m_spriteRectangle.X, m_spriteRectangle.Y);

            if (HasRotationScope())
            {
                // The rotation center of the picture is placed on the position.
                spriteBatch.Draw(PictureTex, position, null, Color.White, Rotation,
                    new Vector2(RotationCenter.X, RotationCenter.Y), 1.0f, SpriteEffects.None, 0.0f);
            }
            else
            {
                spriteBatch.Draw(PictureTex, position, Color.White);
            }
        }

        /// <summary>
        /// Gets and sets the picture; the sprite rectangle takes its size.
        /// </summary>
        public Texture2D PictureTex
        {
            get
            {
                return m_pictureTex;
            }
            set
            {
                m_pictureTex = value;

                if (value != null)
                {
                    m_spriteRectangle.Width = value.Width;
                    m_spriteRectangle.Height = value.Height;
                }
            }
        }

        public Rectangle SpriteRectangle
        {
            get
            {
                return m_spriteRectangle;
            }
        }

        /// <summary>
        /// Gets and sets the visibility; a change calls OnVisibilityChanged.
        /// </summary>
        public bool Visible
        {
            get
            {
                return m_visible;
            }
            set
            {
                if (m_visible != value)
                {
                    m_visible = value;
                    OnVisibilityChanged();
                }
            }
        }

        /// <summary>
        /// Rotation in radians.
        /// </summary>
        public float Rotation
        {
            get
            {
                return m_rotation;
            }
            set
            {
                m_rotation = value;
            }
        }

        /// <summary>
        /// Point of the picture that the rotation turns around.
        /// </summary>
        public Point RotationCenter
        {
            get
            {
                return m_rotationCenter;
            }
            set
            {
                m_rotationCenter = value;
            }
        }

        public int Layer
        {
            get
            {
                return m_layer;
            }
            set
            {
                m_layer = value;
            }
        }

        /// <summary>
        /// Handle of the Drawable in its MemoryPool; ms_pooledStructNotUsed when not locked.
        /// </summary>
        public PooledStruct PooledStruct
        {
            get
            {
                return m_pooledStruct;
            }
        }

        public ITextureUpdater TextureUpdater
        {
            get
            {
                return m_textureUpdater;
            }
            set
            {
                m_textureUpdater = value;
            }
        }

        public IVisibilityUpdater VisibilityUpdater
        {
            get
            {
                return m_visibilityUpdater;
            }
            set
            {
                m_visibilityUpdater = value;
            }
        }
    }
}
