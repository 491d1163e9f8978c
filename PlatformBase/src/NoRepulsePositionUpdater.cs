/*
 * IPositionUpdater that does nothing: it never moves, reports the origin as its position, ignores
 * SetPosition and every repulse call, and refuses down collisions, so Spring's HandleContact
 * rejects colliders using it unless a subclass overrides AcceptDownCollision.
 */
using Microsoft.Xna.Framework;
using Base;

namespace PlatformBase
{
	/// <summary>
	/// Position updater which does not work with a repulser.
	/// </summary>
	public class NoRepulsePositionUpdater : IPositionUpdater
	{
		public virtual bool Update(GameTime gameTime)
		{
			return false;
		}

		public virtual Vector2 GetPosition()
		{
			return Vector2.Zero;
		}

		public virtual void SetPosition(Vector2 a_position)
		{
		}

		public virtual void RightRepulse(Collidable a_collidable)
		{
		}

		public virtual void LeftRepulse(Collidable a_collidable)
		{
		}

		public virtual void UpRepulse(Collidable a_collidable)
		{
		}

		public virtual void DownRepulse(Collidable a_collidable, bool handlePosition)
		{
		}

		public virtual bool AcceptDownCollision(bool a_resolveOnlyDownCollision)
		{
			return false;
		}
	}
}
