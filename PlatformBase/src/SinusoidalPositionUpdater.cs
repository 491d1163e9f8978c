/*
 * Adds a vertical sine wobble to the linear motion: the base Update moves Position along the line,
 * then CurrentPosition copies its X and offsets its Y by Range times the sine of an angle that
 * grows at SinSpeed per second. GetPosition reports CurrentPosition and SetPosition is ignored, so
 * the path cannot be moved from outside.
 */
using Microsoft.Xna.Framework;
using PlatformBaseDataTypes;

namespace PlatformBase
{
	public class SinusoidalPositionUpdater : LinearPositionUpdater
	{
		private Vector2 m_currentPosition;
		private float m_currentAngle;
		private float m_sinSpeed;
		private float m_range;

		public SinusoidalPositionUpdater(SinusoidalPositionUpdaterParams a_params) : base(a_params, true)
		{
			// The Y bounds set by the base constructor are widened by 10 each way; they apply only
			// to the base Position, never to the wobbled CurrentPosition.
			MaxLimitY += 10.0f;
			MinLimitY += -10.0f;
			m_currentAngle = 0.0f;
			m_sinSpeed = a_params.SinSpeed;
			m_range = a_params.Range;
		}

		public SinusoidalPositionUpdater(Vector2 a_initialPosition, float a_speed, Vector2 a_limit1, Vector2 a_limit2, 
			bool a_biDir, float a_range, float a_sinSpeed) : this(new SinusoidalPositionUpdaterParams(a_initialPosition, a_speed, a_limit1, a_limit2, a_biDir, a_range, a_sinSpeed))
		{
		}

		#region IPositionUpdater members
		public override Vector2 GetPosition()
		{
			return CurrentPosition;
		}

		public override void SetPosition(Vector2 a_position)
		{
		}
		#endregion

		#region IUpdatable members
		public override bool Update(GameTime gameTime)
		{
			base.Update(gameTime);
			float l_elapsedTime = (float)gameTime.ElapsedGameTime.TotalMilliseconds;
			m_currentAngle += l_elapsedTime * m_sinSpeed / 1000.0f;

			CurrentPositionX = PositionX;
			// Math.Sin takes radians, so Range 8 at an angle of pi/2 puts CurrentPosition 8 above
			// the line's Y.
			CurrentPositionY = PositionY + m_range * (float)System.Math.Sin(m_currentAngle);

			return(true);
		}
		#endregion


		public override void OnReachEnd ()
		{
			base.OnReachEnd ();
		}

		#region Properties
		public Vector2 CurrentPosition
		{
			get { return m_currentPosition; }
			set { m_currentPosition = value; }
		}
		public float CurrentPositionX
		{
			get { return m_currentPosition.X; }
			set { m_currentPosition.X = value; }
		}
		public float CurrentPositionY
		{
			get { return m_currentPosition.Y; }
			set { m_currentPosition.Y = value; }
		}
		public float SinSpeed
		{
			get { return m_sinSpeed; }
			set { m_sinSpeed = value; }
		}
		public float Range
		{
			get { return m_range; }
			set { m_range = value; }
		}
		#endregion
	}
}
