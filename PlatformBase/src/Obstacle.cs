/*
 * An actor with refined collision that, on contact, runs the base contact handling and then tells
 * the colliding object it was hit, always reporting the contact as handled.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace PlatformBase
{
    public class Obstacle : RefinedCollisionActor
    {
        public Obstacle(ContentManager content, string pictureName, string collisionName, ClusterSet clusterSet, Collider a_collider)
            : base(content, pictureName, collisionName, clusterSet, a_collider, false)
        {
        }

        public Obstacle(ContentManager content, Texture2D a_pictureTex, Texture2D a_collisionTex, Color[] a_collisionColorArray, ClusterSet clusterSet, Collider a_collider)
            : base(content, a_pictureTex, a_collisionTex, a_collisionColorArray, clusterSet, a_collider, false)
        {
        }

        public override bool HandleContact(Collider a_collider, ref CollisionStruct collisionStruct)
        {
            base.HandleContact(a_collider, ref collisionStruct);
            // Runs after the base handling, whose return value is ignored.
            a_collider.HandleHit(this);
            return true;
        }
    }
}
