using Microsoft.Xna.Framework.Content;
using PlatformBase;

namespace CastlePain
{
    /// <summary>
    /// The princess waiting behind the exit door; the level gives her updaters.
    /// </summary>
    public class Princess : SimpleCollisionActor
    {
        public Princess(ContentManager content, string pictureName, string collisionName, ClusterSet clusterSet, Hero a_hero)
            : base(content, pictureName, collisionName, clusterSet, a_hero)
        {
        }
    }
}
