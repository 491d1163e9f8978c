/*
 * Chaser whose items are Platforms, all built from the same content manager, picture and collision
 * names, cluster set and collider. The base chaser receives the position updater, baking time,
 * item count and texture updater; this class keeps only what AllocateItem needs to build each
 * platform.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Base;

namespace PlatformBase
{
    public class PlatformChaser : IChaser
    {
        #region Fields
        private ContentManager m_content;
        private ClusterSet m_clusterSet;
        private string m_pictureName;
        private string m_collisionName;
        private Collider m_collider;
        #endregion

        #region Constructors

        /// <summary>
        /// Instances are made here so Initialize runs on a fully constructed object, after the
        /// constructor body has stored the fields AllocateItem reads.
        /// </summary>
        public static PlatformChaser Create(ContentManager a_content, IPositionUpdater a_positionUpdater, int a_bakingTimeMs, int a_nbItems, ITextureUpdater a_textureUpdater,
            string a_pictureName, string a_collisionName, ClusterSet a_clusterSet, Collider a_collider)
        {
            PlatformChaser platformChaser = new PlatformChaser(a_content, a_positionUpdater, a_bakingTimeMs, a_nbItems,
                a_textureUpdater, a_pictureName, a_collisionName, a_clusterSet, a_collider);
            platformChaser.Initialize();
            return platformChaser;
        }

        protected PlatformChaser(ContentManager a_content, IPositionUpdater a_positionUpdater, int a_bakingTimeMs, int a_nbItems, ITextureUpdater a_textureUpdater,
            string a_pictureName, string a_collisionName, ClusterSet a_clusterSet, Collider a_collider)
            :
            base (a_content, a_positionUpdater, a_bakingTimeMs, a_nbItems, a_textureUpdater)
        {
            m_content = a_content;
            m_pictureName = a_pictureName;
            m_collisionName = a_collisionName;
            m_clusterSet = a_clusterSet;
            m_collider = a_collider;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Each call builds a new Platform, all sharing the same collider and cluster set.
        /// </summary>
        public override Movable AllocateItem()
        {
            return new Platform(m_content, m_pictureName, m_collisionName, m_clusterSet, m_collider);
        }
        #endregion

    
    }
}
