/*
 * Platform that launches colliders landing on it from above: a downward contact passes the
 * injected Y speed to the collider's big-jump test, and the spring sound plays at most once
 * between updates. Construct makes the platform's RefinedCollisionUpdater resolve only downward
 * collisions, and the A button is ignored on a spring.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using PlatformBaseDataTypes;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace PlatformBase
{
	public class Spring : Platform
	{
		private Vector2		m_injectedSpeed;
		private bool		m_soundPlayed = false;

		public Spring(ContentManager content, string pictureName, string collisionName, ClusterSet clusterSet, Collider a_collider, Vector2 a_injectedSpeed) : 
			base(content, pictureName, collisionName, clusterSet, a_collider)
		{
			Construct(a_injectedSpeed);
		}
		public Spring(ContentManager content, Texture2D a_pictureTex, Texture2D a_collisionTex, Color[] a_collisionColorArray, ClusterSet clusterSet, Collider a_collider, Vector2 a_injectedSpeed) : 
			base(content, a_pictureTex, a_collisionTex, a_collisionColorArray, clusterSet, a_collider)
		{
			Construct(a_injectedSpeed);
		}
		private void Construct(Vector2 a_injectedSpeed)
		{
			m_injectedSpeed = a_injectedSpeed;
			RefinedCollisionUpdater l_collisionUpdater = CollisionUpdater as RefinedCollisionUpdater;
			// Requires the base Platform to have installed a RefinedCollisionUpdater.
			l_collisionUpdater.ResolveOnlyDownCollision = true;
		}

		public override bool HandleContact(Collider a_collider,  ref CollisionStruct collisionStruct)
		{
			IPositionUpdater l_positionUpdater = a_collider.PositionUpdater;
			// A collider whose position updater refuses down collisions gets no contact at all,
			// and the base handler is skipped.
			if(!l_positionUpdater.AcceptDownCollision(true))
			{
				return false;
			}
			base.HandleContact(a_collider, ref collisionStruct);
			// The big jump is attempted on every downward contact, but once m_soundPlayed is set,
			// later contacts before the next Update return false even if they jumped; Update
			// clears the flag.
			if(collisionStruct.Direction == ECollisionDirection.Down && a_collider.TestAndHandleBigJump(m_injectedSpeed.Y) && !m_soundPlayed)
			{
				PlatformBaseAudio.Instance.PlaySoundEffect((int)PlatformBaseSounds.SpringJump);
				m_soundPlayed = true;
				return true;
			}
			return false;
		}
		public override bool Update(GameTime gameTime) 
		{ 
			m_soundPlayed = false;
			return(base.Update(gameTime));
		}

		public override void HandleAPressed(Collider a_collider, CollisionStruct collisionStruct)
		{
		}

		public override void HandleAPressed(Collider a_collider, CollisionStruct collisionStruct, float a_value)
		{
		}

		public override bool OnlyResolveAButtonIfHasBeenReleased()
		{
			return false;
		}
		
		#region Properties
		public Vector2 InjectedSpeed
		{
			get { return m_injectedSpeed; }
			set { m_injectedSpeed = value; }
		}
		#endregion
	}
}
