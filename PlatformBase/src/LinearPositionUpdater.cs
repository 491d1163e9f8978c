/*
 * Moves a point along the straight line from Limit1 to Limit2 at Speed units per second, either
 * back and forth or jumping back to Limit1 and starting over. Set derives an axis-aligned box from
 * the two limits, a unit direction and the pair of targets; Update advances the position each
 * frame and, when the next step would leave the box, calls OnReachEnd and snaps to a limit. With
 * m_considerY false only X is checked and snapped, so Y keeps moving freely. Subclasses read
 * Position and the limits through the properties.
 */
using Microsoft.Xna.Framework;
using PlatformBaseDataTypes;
using Base;

namespace PlatformBase
{
	/// <summary>
	/// Position updater moving the collider according a linear path.
	/// </summary>
	public class LinearPositionUpdater : NoRepulsePositionUpdater
	{
        protected Vector2 m_initialPosition;
		private Vector2						m_position;//represents the center of the collider
		private float						m_speed;
		private Vector2						m_limit1;
		private Vector2						m_limit2;
		/// <summary>
		/// Component-wise min and max of the two limits, the bounds that Update checks.
		/// </summary>
		private Vector2						m_minLimit;
		private Vector2						m_maxLimit;
        /// <summary>
        /// Index into m_targets of the limit being approached in bidirectional mode; Set starts it
        /// at 1, Limit2.
        /// </summary>
        private int							m_currentTargetIndex;
		private Vector2[]					m_targets;
		private Vector2						m_dir;
		private bool						m_biDirectional;
		private Trigger						m_loopTrigger = null;

        /// <summary>
        /// When false, only X is checked against the bounds and snapped at the ends.
        /// </summary>
        protected bool m_considerY = true;

		/// <summary>
		/// A null params object skips Set, leaving all motion fields at their defaults until Set is
		/// called.
		/// </summary>
		public LinearPositionUpdater(LinearPositionUpdaterParams a_params, bool a_considerY)
		{
            m_considerY = a_considerY;
			if(a_params != null)
			{
				Set(a_params);
			}
		}

		public LinearPositionUpdater(Vector2 a_initialPosition, float a_speed, Vector2 a_limit1, Vector2 a_limit2,
			bool a_biDir) : this(new LinearPositionUpdaterParams(a_initialPosition, a_speed, a_limit1, a_limit2, a_biDir), true)
		{
		}

		/// <summary>
		/// Calling it again restarts the motion: position returns to the initial position, the
		/// target index to 1, and the bounds and direction are recomputed. For example Limit1 (100,
		/// 50) and Limit2 (20, 50) give MinLimit (20, 50), MaxLimit (100, 50) and Dir (-1, 0).
		/// </summary>
		public void Set(LinearPositionUpdaterParams a_params)
		{
			m_minLimit = a_params.Limit1;
			m_maxLimit = a_params.Limit2;
			if(a_params.Limit1.X > a_params.Limit2.X)
			{
				m_minLimit.X = a_params.Limit2.X;
				m_maxLimit.X = a_params.Limit1.X;
			}
			if(a_params.Limit1.Y > a_params.Limit2.Y)
			{
				m_minLimit.Y = a_params.Limit2.Y;
				m_maxLimit.Y = a_params.Limit1.Y;
			}
			m_limit1 = a_params.Limit1;
			m_limit2 = a_params.Limit2;
			m_initialPosition = a_params.InitialPosition;
			m_speed = a_params.Speed;
			m_position = m_initialPosition;
			m_biDirectional = a_params.BiDir;
			m_targets = new Vector2[2];
			m_targets[0] = a_params.Limit1;
			m_targets[1] = a_params.Limit2;
			m_currentTargetIndex = 1;
			m_dir = m_limit2-m_limit1;
			float l_dirLength = m_dir.X*m_dir.X+m_dir.Y*m_dir.Y;
			// Dir is normalised. Equal limits give a zero length and leave Dir zero, so the
			// mover stands still.
			if(l_dirLength > 0)
			{
				m_dir /= (float)System.Math.Sqrt(l_dirLength);
			}
		}

		/// <summary>
		/// Called from Update each time a step would leave the bounds, before the snap; it runs the
		/// loop trigger's TryDo, with its own condition check, when a trigger is set.
		/// </summary>
		public virtual void OnReachEnd()
		{
			if(LoopTrigger != null)
			{
				LoopTrigger.TryDo();
			}
		}

		#region IPositionUpdater members
		public override Vector2 GetPosition()
		{
			return Position;
		}

		public override void SetPosition(Vector2 a_position)
		{
			Position = a_position;
		}
		#endregion

		#region IUpdatable members
		public override bool Update(GameTime gameTime)
		{
			// Step is Speed times elapsed milliseconds over 1000 along Dir: Speed 120 with Dir (1,
			// 0) over a 16 ms frame moves X by 1.92.
			float l_elapsedTime = (float)gameTime.ElapsedGameTime.TotalMilliseconds;
			Vector2 l_newPosition = new Vector2(Position.X+l_elapsedTime*Speed*Dir.X/1000.0f, Position.Y+l_elapsedTime*Speed*Dir.Y/1000.0f);
			// The test uses the would-be position, so a step past an end is replaced by a snap to
			// a limit instead of being carried over.
			if(l_newPosition.X > MaxLimit.X || l_newPosition.X < MinLimit.X || (m_considerY && (l_newPosition.Y > MaxLimit.Y || l_newPosition.Y < MinLimit.Y)))
			{
				OnReachEnd();
				if(BiDirectional)
				{
					// Negating Speed rather than Dir keeps Dir pointing from Limit1 to Limit2; the
					// snap goes to the limit being approached, then the target flips to the other
					// one.
					Speed = -Speed;
                    if (m_considerY)
                    {
                        l_newPosition = Targets[CurrentTargetIndex];
                    }
                    else
                    {
                        l_newPosition.X = Targets[CurrentTargetIndex].X;
                    }

					CurrentTargetIndex = CurrentTargetIndex == 0 ? 1 : 0;
				}
				else
				{
                    if (m_considerY)
                    {
                        // One-way mode never changes CurrentTargetIndex, which stays 1 after Set
                        // unless changed through the property, so this snaps back to Targets[0],
                        // Limit1, and the motion starts over from there.
                        l_newPosition = Targets[CurrentTargetIndex==0?1:0];
                    }
                    else
                    {
                        l_newPosition.X = Targets[CurrentTargetIndex==0?1:0].X;
                    }
				}
			}
			Position = l_newPosition;
			return(true);
        }
        #endregion

		#region Properties
        public Vector2 InitialPosition
        {
            get { return m_initialPosition; }
            set { m_initialPosition = value; }
        }
        public Vector2 Position
		{
			get { return m_position; }
			set { m_position = value; }
		}
		public float PositionX
		{
			get { return m_position.X; }
			set { m_position.X = value; }
		}
		public float PositionY
		{
			get { return m_position.Y; }
			set { m_position.Y = value; }
		}
		public float Speed
		{
			get { return m_speed; }
			set { m_speed = value; }
		}
		public Vector2 Limit1
		{
			get { return m_limit1; }
			set { m_limit1 = value; }
		}
		public Vector2 Limit2
		{
			get { return m_limit2; }
			set { m_limit2 = value; }
		}
		public Vector2 MinLimit
		{
			get { return m_minLimit; }
			set { m_minLimit = value; }
		}
		public float MinLimitX
		{
			get { return m_minLimit.X; }
			set { m_minLimit.X = value; }
		}
		public float MinLimitY
		{
			get { return m_minLimit.Y; }
			set { m_minLimit.Y = value; }
		}
		public Vector2 MaxLimit
		{
			get { return m_maxLimit; }
			set { m_maxLimit = value; }
		}
		public float MaxLimitX
		{
			get { return m_maxLimit.X; }
			set { m_maxLimit.X = value; }
		}
		public float MaxLimitY
		{
			get { return m_maxLimit.Y; }
			set { m_maxLimit.Y = value; }
		}
		public int CurrentTargetIndex
		{
			get { return m_currentTargetIndex; }
			set { m_currentTargetIndex = value; }
		}
		public Vector2[] Targets
		{
			get { return m_targets; }
			set { m_targets = value; }
		}
		public Vector2 Dir
		{
			get { return m_dir; }
			set { m_dir = value; }
		}
		public bool BiDirectional
		{
			get { return m_biDirectional; }
			set { m_biDirectional = value; }
		}

		public Trigger LoopTrigger
		{
			get {return m_loopTrigger;}
			set {m_loopTrigger = value;}
		}
		#endregion
	}
}
