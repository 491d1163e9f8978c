/*
 * A platform whose visibility is driven by a DeferredVisibilityUpdater, started by the first
 * contact with a collider; the deferred and break times are passed straight to that updater.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Base;

namespace PlatformBase
{
    public class DeferredVisibilityPlatform : Platform
    {
        public DeferredVisibilityPlatform(ContentManager content, string pictureName, string collisionName, ClusterSet clusterSet, Collider a_collider, double a_deferredTimeMs, double a_breakTimeMs)
            :
            base(content, pictureName, collisionName, clusterSet, a_collider)
        {
            VisibilityUpdater = new DeferredVisibilityUpdater(a_deferredTimeMs, a_breakTimeMs);
        }

        /// <summary>
        /// Runs the base contact handling, ignores its result and always reports the contact as
        /// handled; later contacts leave the already started updater alone.
        /// </summary>
        public override bool HandleContact(Collider a_collider, ref CollisionStruct collisionStruct)
        {
            base.HandleContact(a_collider, ref collisionStruct);
            DeferredVisibilityUpdater dvu = VisibilityUpdater as DeferredVisibilityUpdater;
            if (!dvu.Started)
                dvu.Started = true;
            return true;
        }   
    }
}
