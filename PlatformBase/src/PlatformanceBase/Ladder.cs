/*
 * A collidable area that, on contact, replaces the gravity in the collision result with its own
 * vector, and on the plain A-press handler injects a fixed speed into the collider. It reports
 * true for OnlyResolveAButtonIfHasBeenReleased.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

using PlatformBase;

namespace PlatformanceBase
{
    public class Ladder : SimpleCollisionActor, IInputHandler
    {
        Vector2 m_gravity;
        Vector2 m_injectedSpeed;
        bool m_repulse;

        public Ladder(ContentManager content, string pictureName, string collisionName, ClusterSet clusterSet, HeroBase a_hero, Vector2 a_gravity, Vector2 a_injectedSpeed)
            : base(content, pictureName, collisionName, clusterSet, a_hero)
        {
            m_gravity = a_gravity;
            m_injectedSpeed = a_injectedSpeed;
        }

        public virtual void HandleAPressed(Collider a_collider, CollisionStruct collisionStruct)
        {
            a_collider.HandleSpeedInjection(m_injectedSpeed);
        }

        /// <summary>
        /// The overload that takes a value does nothing here.
        /// </summary>
        public virtual void HandleAPressed(Collider a_collider, CollisionStruct collisionStruct, float a_value)
        {
        }

        public virtual bool OnlyResolveAButtonIfHasBeenReleased()
        {
            return true;
        }

        public override bool HandleContact(Collider a_collider, ref CollisionStruct collisionStruct)
	    {
            base.HandleContact(a_collider, ref collisionStruct);
            // Set after the base call so the ladder's gravity is what the caller receives.
            collisionStruct.Gravity = m_gravity;
		    return true;
	    }
    }
}
