/*
 * A bullet chaser that reports each loop to a shared rain manager, tagged with its own index.
 * Create builds an instance through the protected constructor and then calls Initialize, so the
 * index and manager are stored before initialization runs. OnLoop passes the loop information by
 * reference, so the manager can read and change it for this chaser.
 */
using Microsoft.Xna.Framework.Content;

namespace PlatformBase
{
    public class RainChaser : BulletChaser
    {
        public static RainChaser Create(ContentManager a_content,
                                        IPositionUpdater a_positionUpdater,
                                        int a_bakingTimeMs,
                                        int a_nbItems,
                                        Base.ITextureUpdater a_textureUpdater,
                                        string a_pictureName,
                                        string a_collisionName,
                                        ClusterSet a_clusterSet,
                                        Collider a_collider,
                                        int a_index,
                                        RainChaserManager a_rainChaserManager)
        {
            RainChaser instance = new RainChaser(a_content,
                                                 a_positionUpdater,
                                                 a_bakingTimeMs,
                                                 a_nbItems,
                                                 a_textureUpdater,
                                                 a_pictureName,
                                                 a_collisionName,
                                                 a_clusterSet,
                                                 a_collider,
                                                 a_index,
                                                 a_rainChaserManager);
            instance.Initialize();
            return instance;
        }

        protected RainChaser(ContentManager a_content,
                             IPositionUpdater a_positionUpdater,
                             int a_bakingTimeMs,
                             int a_nbItems,
                             Base.ITextureUpdater a_textureUpdater,
                             string a_pictureName,
                             string a_collisionName,
                             ClusterSet a_clusterSet,
                             Collider a_collider,
                             int a_index,
                             RainChaserManager a_rainChaserManager)
            : base(a_content,
                   a_positionUpdater,
                   a_bakingTimeMs,
                   a_nbItems,
                   a_textureUpdater,
                   a_pictureName,
                   a_collisionName,
                   a_clusterSet,
                   a_collider)
        {
            // The index is passed back unchanged on every loop, so the manager can tell this
            // chaser from others it serves.
            m_index = a_index;
            m_rainChaserManager = a_rainChaserManager;
        }

        public override void OnLoop(ref ChaserInfo a_chaserInfo)
        {
            // The manager must be set; with a null manager this call throws.
            m_rainChaserManager.OnLoop(m_index, ref a_chaserInfo);
        }

        private int m_index;
        private RainChaserManager m_rainChaserManager;
    }
}
