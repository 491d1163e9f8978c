#if !WIN_RT
using Helper = Base.Helper;
using Base;
#endif

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace PlatformBase
{
    /// <summary>
    /// A RefinedCollisionActor is a Clusterizable that uses the more advanced collision test: in case
    /// of collision, it takes the penetration length and modifies its direction of penetration to
    /// ease the collision reaction.
    /// </summary>
    public class RefinedCollisionActor : Clusterizable
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="content">Content reserved.</param>
        /// <param name="pictureName">Visual file's name.</param>
        /// <param name="collisionName">Outline file's name.</param>
        /// <param name="clusterSet">ClusterGrid to use for collisions.</param>
        /// <param name="a_collider">Collider to provide for collisions.</param>
        /// <param name="a_repulse">Whether the RefinedCollisionActor will react as a Collider for other Collidables.</param>
        public RefinedCollisionActor(ContentManager content, string pictureName, string collisionName, ClusterSet clusterSet,
            Collider a_collider, bool a_repulse) : base(content, pictureName, collisionName, clusterSet)
        {
            CollisionUpdater = new RefinedCollisionUpdater(this, a_collider, a_repulse);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="content">Content reserved.</param>
        /// <param name="a_pictureTex">Loaded visual.</param>
        /// <param name="a_collisionTex">Loaded outline.</param>
        /// <param name="a_collisionColorArray">Data of outline.</param>
        /// <param name="clusterSet">ClusterGrid to use for collisions.</param>
        /// <param name="a_collider">Collider to provide for collisions.</param>
        /// <param name="a_repulse">Whether the RefinedCollisionActor will react as a Collider for other Collidables.</param>
        public RefinedCollisionActor(ContentManager content, Texture2D a_pictureTex, Texture2D a_collisionTex, Color[] a_collisionColorArray, ClusterSet clusterSet,
            Collider a_collider, bool a_repulse)
            : base(content, a_pictureTex, a_collisionTex, a_collisionColorArray, clusterSet)
        {
            CollisionUpdater = new RefinedCollisionUpdater(this, a_collider, a_repulse);
        }
    }
}
