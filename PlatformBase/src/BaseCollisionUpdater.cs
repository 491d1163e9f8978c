/*
 * Default collision updater that holds a collidable, a collider and a collision struct it creates
 * itself, each replaceable through the properties. Its Update does nothing and returns false, and
 * SetCollisionStruct ignores its argument, so subclasses override these to do real work.
 */
using Microsoft.Xna.Framework;
using Base;

namespace PlatformBase
{
	public class BaseCollisionUpdater : ICollisionUpdater
	{
		private Collidable m_collidable;
		private Collider m_collider;
		private CollisionStruct m_collisionStruct;

		public BaseCollisionUpdater(Collidable a_collidable, Collider a_collider)
		{
			m_collidable = a_collidable;
			m_collider = a_collider;
			m_collisionStruct = new CollisionStruct();
		}

		#region ICollisionUpdater members

		public virtual CollisionStruct GetCollisionStruct()
		{
			return m_collisionStruct;
		}

		public void GrabCollisionStruct(out CollisionStruct a_collisionStruct)
		{
			a_collisionStruct = m_collisionStruct;
		}

		/// <summary>
		/// The argument is dropped; only the CurrentCollisionStruct setter replaces the stored
		/// struct.
		/// </summary>
		public virtual void SetCollisionStruct(CollisionStruct a_collisionStruct)
		{
		}

		#endregion

		#region IUpdatable members

		public virtual bool Update(GameTime gameTime)
		{ 
			return(false);
		}

		#endregion

		#region Properties

		public Collidable CurrentCollidable
		{
			get { return m_collidable; }
			set { m_collidable = value; }
		}
		public Collider CurrentCollider
		{
			get { return m_collider; }
			set { m_collider = value; }
		}
		public CollisionStruct CurrentCollisionStruct
		{
			get { return m_collisionStruct; }
			set { m_collisionStruct = value; }
		}

		#endregion
	}
}
