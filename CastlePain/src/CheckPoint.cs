using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;

namespace CastlePain
{
    /// <summary>
    /// Place where the hero comes back after a hit. It becomes the active checkpoint the first
    /// time the hero's rectangle overlaps it; the test runs in its own Update, so hidden
    /// checkpoints work too.
    /// </summary>
    public class CheckPoint : Movable
    {
        private ITextureUpdater m_activeTextureUpdater;
        private Hero m_hero;
        private CheckPointManager m_checkPointManager;
        private CastlePainCompletionEnum m_completion;
        private bool m_reached;

        /// <param name="a_activeTextureUpdater">Animation shown while the checkpoint is active.</param>
        public CheckPoint(ContentManager content, string pictureName, string collisionName, ITextureUpdater a_activeTextureUpdater,
            ClusterSet clusterSet, Hero a_hero, CheckPointManager a_checkPointManager)
            : base(content, pictureName)
        {
            m_activeTextureUpdater = a_activeTextureUpdater;
            m_hero = a_hero;
            m_checkPointManager = a_checkPointManager;
            m_reached = false;
        }

        public override bool Update(GameTime gameTime)
        {
            if (!m_reached && m_hero.Visible && m_hero.SpriteRectangle.Intersects(SpriteRectangle))
            {
                m_checkPointManager.SetCurrentCheckpoint(this, m_hero);
            }

            return base.Update(gameTime);
        }

        /// <summary>
        /// Makes the checkpoint the active one: it runs the active animation.
        /// </summary>
        public void Activate()
        {
            m_reached = true;
            TextureUpdater = m_activeTextureUpdater;
        }

        /// <summary>
        /// The hero has gone past: the checkpoint shows the given picture.
        /// </summary>
        public void Pass(Texture2D a_passedPicture)
        {
            TextureUpdater = null;
            PictureTex = a_passedPicture;
        }

        /// <summary>
        /// Completion the hero reaches here, or null.
        /// </summary>
        public CastlePainCompletionEnum Completion
        {
            get { return m_completion; }
            set { m_completion = value; }
        }
    }
}
