/*
 * Specializes the chaser so that every item it spawns is a Bullet, built from the stored content,
 * picture name, collision name, cluster set and collider. Create must be used to build one. The
 * base constructor bakes the path, but items are only allocated in Initialize, and Initialize
 * calls AllocateItem, which needs the fields this constructor sets.
 */
using Microsoft.Xna.Framework.Content;
using Base;

namespace PlatformBase
{
    public class BulletChaser : IChaser
    {
        ContentManager m_content;
        ClusterSet m_clusterSet;
        string m_pictureName;
        string m_collisionName;
        Collider m_collider;

        public static BulletChaser Create(ContentManager a_content, IPositionUpdater a_positionUpdater, int a_bakingTimeMs, int a_nbItems, ITextureUpdater a_textureUpdater, string a_pictureName,  string a_collisionName, ClusterSet a_clusterSet, Collider a_collider)
        {
            BulletChaser bulletChaser = new BulletChaser(a_content, a_positionUpdater, a_bakingTimeMs, a_nbItems, a_textureUpdater, a_pictureName, a_collisionName, a_clusterSet, a_collider);
            bulletChaser.Initialize();
            return bulletChaser;
        }

        /// <summary>
        /// The constructor is protected so callers go through Create. The fields are assigned only
        /// after the base constructor returns, which is why items cannot be allocated during
        /// construction.
        /// </summary>
        protected BulletChaser(ContentManager a_content, IPositionUpdater a_positionUpdater, int a_bakingTimeMs, int a_nbItems, ITextureUpdater a_textureUpdater, string a_pictureName, string a_collisionName, ClusterSet a_clusterSet, Collider a_collider)
            :base(a_content, a_positionUpdater, a_bakingTimeMs, a_nbItems, a_textureUpdater)
        {
            m_content = a_content;
            m_pictureName = a_pictureName;
            m_collisionName = a_collisionName;
            m_clusterSet = a_clusterSet;
            m_collider = a_collider;
        }

        public override Movable AllocateItem()
        {
            return new Bullet(m_content, m_pictureName, m_collisionName, m_clusterSet, m_collider);
        }
    }
}
