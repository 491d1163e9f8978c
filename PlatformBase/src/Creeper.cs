/*
 * Lets a climbing character grab this actor. After the usual refined contact handling, a contact
 * from a collider whose position updater can climb is passed on to that updater, and the updater's
 * answer becomes the result.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace PlatformBase
{
    public class Creeper : RefinedCollisionActor
    {
        //construction
        public Creeper(ContentManager content, string pictureName, string collisionName,
                       ClusterSet clusterSet, Collider a_hero)
            : base(content, pictureName, collisionName, clusterSet, a_hero, false)
        { }

        //interface ihandlecontactcollider
        public override bool HandleContact(Collider a_collider, ref CollisionStruct collisionStruct)
        {
            GravityClimbPositionUpdater climbUpdater = a_collider.PositionUpdater as GravityClimbPositionUpdater;

            // The base handling runs for every collider, and because the struct is passed by
            // reference the climb updater sees any change it made.
            bool parentContactHandling = base.HandleContact(a_collider, ref collisionStruct);

            if (climbUpdater == null)
                return parentContactHandling;
            
            return climbUpdater.HandleContact(a_collider, collisionStruct);
        }
    }
}
