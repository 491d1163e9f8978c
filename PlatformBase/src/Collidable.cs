#if !WIN_RT
using Helper = Base.Helper;
using Base;


using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
#else
using OuyaSDK;
#endif

namespace PlatformBase
{
    /// <summary>
    /// A Collidable is a Movable that has a set of collision data describing its shape, and that can test for collisions
    /// against a Collider. Several Collidables may test for collisions against that Collidable.
    /// </summary>
    public class Collidable : Movable
    {
        public static Color NormalCollisionColor = Color.White;
        public static Color HitCollisionColor = Color.Blue;
        public static Color WaterColor = Color.Lime;
        public static Color AnchorColor = Color.Yellow;

        /// <summary>
        /// Optional handling of the outline of the Collidable.
        /// </summary>
        private Texture2D m_collisionTex = null;

        /// <summary>
        /// Alpha mask used in external collision tests that depict the shape of the Collidable.
        /// </summary>
        private Color[] m_collisionColorArray = null;

        private ICollisionUpdater m_collisionUpdater = null;

        private ContactTrigger m_contactTrigger = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="content">Content reserved.</param>
        /// <param name="pictureName">Visual's file name.</param>
        /// <param name="collisionName">Outline's file name.</param>
        public Collidable(ContentManager content, string pictureName, string collisionName) : base(content, pictureName)
        {
            if (collisionName != "")
            {
                CollisionTex = content.Load<Texture2D>(collisionName);
            }

            ExtractCollisionColorArrayFromTexture();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="content">Content reserved.</param>
        /// <param name="a_pictureTex">Loaded visual.</param>
        /// <param name="a_collisionTex">Loaded outline.</param>
        public Collidable(ContentManager content, Texture2D a_pictureTex, Texture2D a_collisionTex) : base(content, a_pictureTex)
        {
            CollisionTex = a_collisionTex;
            ExtractCollisionColorArrayFromTexture();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="content">Content reserved.</param>
        /// <param name="a_pictureTex">Loaded visual.</param>
        /// <param name="a_collisionTex">Loaded outline.</param>
        /// <param name="a_collisionColorArray">Outline data stored in an alpha mask.</param>
        public Collidable(ContentManager content, Texture2D a_pictureTex, Texture2D a_collisionTex, Color[] a_collisionColorArray) : base(content, a_pictureTex)
        {
            CollisionTex = a_collisionTex;
            CollisionColorArray = a_collisionColorArray;
        }

        /// <summary>
        /// Generates the alpha mask when only the visual is provided.
        /// </summary>
        public virtual void ExtractCollisionColorArrayFromTexture()
        {
            if (CollisionTex != null)
            {
                CollisionColorArray = new Color[CollisionTex.Width * CollisionTex.Height];
                CollisionTex.GetData(CollisionColorArray);
            }
            else
            {
                int textureSize = PictureTex.Width * PictureTex.Height;
                Color[] baseColorArray = new Color[textureSize];
                PictureTex.GetData(baseColorArray);
                CollisionColorArray = new Color[textureSize];

                for (int index = 0; index < textureSize; ++index)
                {
                    if (baseColorArray[index].A == 0)
                    {
                        CollisionColorArray[index] = Color.Transparent;
                    }
                    else
                    {
                        CollisionColorArray[index] = Color.Blue;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the reaction of the Collidable, i.e., triggers the appropriate response related to the location touched
        /// by the Collider.
        /// </summary>
        /// <param name="a_collider">Collider object requesting the test. May be null.</param>
        /// <param name="a_collisionStruct">The collision description.</param>
        /// <returns>Whether the Collidable has been touched.</returns>
        public virtual bool HandleContact(Collider a_collider, ref CollisionStruct a_collisionStruct)
        {
            if (CurrentContactTrigger != null)
            {
                CurrentContactTrigger.TryDo(a_collider, a_collisionStruct);
            }

            return (!a_collisionStruct.Hit || a_collider.HandleHit(this));
        }

        /// <summary>
        /// Damages the Collidable's outline if possible.
        /// </summary>
        /// <param name="a_tex">Size of the damage region.</param>
        /// <param name="a_impactTextureData">Data of the damage region.</param>
        /// <param name="a_position">Position to update.</param>
        public override void Damage(Texture2D a_tex, Color[] a_impactTextureData, Point a_position)
        {
            base.Damage(a_tex, a_impactTextureData, a_position);

            int width = 0;
            int height = 0;

            if (CollisionTex == null)
            {
                width = PictureTex.Width;
                height = PictureTex.Height;
            }
            else
            {
                width = CollisionTex.Width;
                height = CollisionTex.Height;
            }

            for (int x = 0; x < a_tex.Width; x++)
            {
                for (int y = 0; y < a_tex.Height; y++)
                {
                    if (a_impactTextureData[y * a_tex.Width + x].A == 0)
                    {
                        int finalX = a_position.X + x;
                        int finalY = a_position.Y + y;
                        int arrayIndex = finalY * width + finalX;

                        if (finalX >= 0 && finalX < width && finalY >= 0 && finalY < height)
                        {
                            CollisionColorArray[arrayIndex] = Color.Black;
                        }
                    }
                } // for y
            } // for x
        } // Damage

        /// <summary>
        /// Sets the outline of the Collidable.
        /// </summary>
        public Texture2D CollisionTex
        {
            get
            {
                return m_collisionTex;
            }
            set
            {
                m_collisionTex = value;
            }
        }

        /// <summary>
        /// Sets the outline of the Collidable in the form of an alpha mask.
        /// </summary>
        public Color[] CollisionColorArray
        {
            get
            {
                return m_collisionColorArray;
            }
            set
            {
                m_collisionColorArray = value;
            }
        }

        public ICollisionUpdater CollisionUpdater
        {
            get
            {
                return m_collisionUpdater;
            }
            set
            {
                m_collisionUpdater = value;
            }
        }

        public ContactTrigger CurrentContactTrigger
        {
            get
            {
                return m_contactTrigger;
            }
            set
            {
                m_contactTrigger = value;
            }
        }

        /// <summary>
        /// Tests the collisions against a Collider and executes each resulting contact handling.
        /// </summary>
        /// <param name="a_collider">Collider object requesting the test. May be null.</param>
        /// <returns>The collision description.</returns>
        public virtual CollisionStruct Collide(Collider a_collider)
        {
            bool collisionUpdated = false;

            (CollisionUpdater as BaseCollisionUpdater).CurrentCollider = a_collider;
            collisionUpdated = CollisionUpdater.Update(Helper.ms_fakeGameTime);

            if (collisionUpdated)
            {
                CollisionStruct collisionStruct;
                CollisionUpdater.GrabCollisionStruct(out collisionStruct);

                HandleContact(a_collider, ref collisionStruct);
                a_collider.AddCollisionStruct(CollisionUpdater.GetCollisionStruct());
            }

            return CollisionUpdater.GetCollisionStruct();
        } // Collide
    }
}
