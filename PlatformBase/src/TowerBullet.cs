/*
 * A bullet that resets its tower manager after each contact, on top of the usual bullet handling.
 * It reports the contact as handled whatever the base result is.
 */
using Microsoft.Xna.Framework;
using Base;
using Microsoft.Xna.Framework.Content;

namespace PlatformBase
{
    public class TowerBullet : Bullet
    {
        public TowerBullet(ContentManager content,
                           string pictureName,
                           string collisionName,
                           ClusterSet clusterSet,
                           Collider a_collider)
            : base(content,
                 pictureName,
                 collisionName,
                 clusterSet,
                 a_collider)
        { }

        //collider
        public override bool HandleContact(Collider a_collider, ref CollisionStruct collisionStruct)
        {
            base.HandleContact(a_collider, ref collisionStruct);

            m_towerManager.Reset();
            return true;
        }

        /// <summary>
        /// Must be assigned before the first contact, since HandleContact calls Reset on it.
        /// </summary>
        public TowerManager m_towerManager;
    }
}
