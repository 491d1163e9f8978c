/*
 * A clustered actor that gets its collision handling from a SimpleCollisionUpdater tied to itself
 * and one collider; both constructors pass their loading arguments to the base and then install
 * that updater, so each instance is bound to the single collider given at construction.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Base;

namespace PlatformBase
{
    public class SimpleCollisionActor : Clusterizable
    {
        public SimpleCollisionActor(ContentManager content, string pictureName, string collisionName, ClusterSet clusterSet, Collider a_collider)
            : base(content, pictureName, collisionName, clusterSet)
        {
            CollisionUpdater = new SimpleCollisionUpdater(this, a_collider);
        }

        public SimpleCollisionActor(ContentManager content, Texture2D a_pictureTex, Texture2D a_collisionTex, Color[] a_collisionColorArray, ClusterSet clusterSet, Collider a_collider)
            : base(content, a_pictureTex, a_collisionTex, a_collisionColorArray, clusterSet)
        {
            CollisionUpdater = new SimpleCollisionUpdater(this, a_collider);
        }
    }
}
