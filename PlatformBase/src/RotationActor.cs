/*
 * Clusterizable that spins about a rotation center at a fixed angular speed and registers itself
 * in the cluster set over a square large enough to hold it at any angle. Both constructors share
 * Construct, which picks the center, caches the sprite diagonal and installs a
 * RotationCollisionUpdater for the given collider. Update advances Rotation each frame, and OnMove
 * keeps the occupied cells in step with position and visibility.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Base;

namespace PlatformBase
{
	/// <summary>
	/// A rotation collidable.
	/// Please note that an object can't be at the same time rotationActor, platform and circularGlue.
	/// </summary>
	public class RotationActor : Clusterizable
	{
		protected float		m_speed;
		private int				m_diagonalLength;

		public RotationActor(ContentManager content, string pictureName, string collisionName, ClusterSet clusterSet, 
			Collider a_collider, float a_speed, int a_rotationCenterX, int a_rotationCenterY) : 
			base(content, pictureName, collisionName, clusterSet)
		{
			Construct(a_collider, a_speed, a_rotationCenterX, a_rotationCenterY);
		}

		public RotationActor(ContentManager content, Texture2D a_pictureTex, Texture2D a_collisionTex, Color[] a_collisionColorArray,
			ClusterSet clusterSet, Collider a_collider, float a_speed, int a_rotationCenterX, int a_rotationCenterY) : 
			base(content, a_pictureTex, a_collisionTex, a_collisionColorArray, clusterSet)
		{
			Construct(a_collider, a_speed, a_rotationCenterX, a_rotationCenterY);
		}

		private void Construct(Collider a_collider, float a_speed, int a_rotationCenterX, int a_rotationCenterY)
		{
			m_speed = a_speed;
			// A pair of -1 values means the sprite center, e.g. a 64x32 sprite rotates about (32,
			// 16); any other pair, including a single -1, is used as given.
			if(a_rotationCenterX == -1 && a_rotationCenterY == -1)
			{
				RotationCenter = new Point(SpriteRectangle.Width / 2, SpriteRectangle.Height / 2);
			}
			else
			{
				RotationCenter = new Point(a_rotationCenterX, a_rotationCenterY);
			}
			// The diagonal is truncated to an int, so 30x40 gives 50; the busy cells are padded by
			// it on every side.
			int l_diagonalLengthSquared = SpriteRectangle.Width*SpriteRectangle.Width+SpriteRectangle.Height*SpriteRectangle.Height;
			m_diagonalLength = (int)System.Math.Sqrt(l_diagonalLengthSquared);
			CollisionUpdater = new RotationCollisionUpdater(this, a_collider);
		}
		
		public override bool HasRotationScope()
		{
			return true;
		}

		public override bool Update(GameTime gameTime) 
		{
			base.Update(gameTime);
			float l_elapsedTime = (float)gameTime.ElapsedGameTime.TotalMilliseconds;
			// m_speed is per second: elapsed milliseconds are divided by 1000, so Speed 2 over a
			// 500 ms frame adds 1 to Rotation.
			Rotation += l_elapsedTime * m_speed / 1000.0f /* ms to s */;
			return true;
		}

		public override void OnMove()
		{
			if(CommonClusterSet != null)//checked in the GlobalClusterSet
			{
				if(!Visible)
				{
					CleanBusyCells();
				}
				else
				{
					int l_minX = (SpriteRectangle.X - m_diagonalLength) / CommonClusterSet.ClusterWidth;
					int l_minY = (SpriteRectangle.Y - m_diagonalLength) / CommonClusterSet.ClusterHeight;
					// Cells are rebuilt only when the padded top-left cell changes, so movement
					// within that cell skips the rebuild.
					if(BusyCellsRectangle.X != l_minX || BusyCellsRectangle.Y != l_minY)
					{
						CleanAddBusyCells();
					}
				}
			}
		}

		public override Rectangle GetBusyCellsRectangle()
		{
			// A square of side twice the diagonal, starting one diagonal up and left of the
			// sprite's top-left corner; a sprite at (100, 200) with diagonal 50 spans (50, 150) to
			// (150, 250) before conversion to cells.
			Rectangle l_rect = new Rectangle(SpriteRectangle.X - m_diagonalLength, SpriteRectangle.Y - m_diagonalLength, 2 * m_diagonalLength, 2 * m_diagonalLength);
			return CommonClusterSet.GetCellsFromRectangle(l_rect);
		}

		#region Properties
		public float Speed
		{
			get { return m_speed; }
			set { m_speed = value; }
		}
		#endregion
	}
}
