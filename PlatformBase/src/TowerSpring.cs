/*
 * A spring that, after the base spring handles a contact, asks its tower manager to move the
 * paired spring, and returns the base result. No constructor sets m_towerManager, so it must be
 * assigned from outside before any contact.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace PlatformBase
{
    public class TowerSpring : Spring
    {
        public TowerManager m_towerManager;

        public TowerSpring(ContentManager content, String pictureName, string collisionName, ClusterSet clusterSet, Collider a_collider, Vector2 a_injectedSpeed)
            : base(content, pictureName, collisionName, clusterSet, a_collider, a_injectedSpeed)
        {
        }

        public TowerSpring(ContentManager content, Texture2D a_pictureTex, Texture2D a_collisionTex, Color[] a_collisionColorArray, ClusterSet clusterSet, Collider a_collider, Vector2 a_injectedSpeed)
            : base(content, a_pictureTex, a_collisionTex, a_collisionColorArray, clusterSet, a_collider, a_injectedSpeed)
        {
        }

        public override bool HandleContact(Collider a_collider, ref CollisionStruct collisionStruct)
        {
            if (base.HandleContact(a_collider, ref collisionStruct))
            {
                // Called only for a handled contact, so failed contacts leave the tower unchanged.
                m_towerManager.HandleSpringContact(this);
                return true;
            }
            return false;
        }
    }
}
