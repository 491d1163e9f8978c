#if !WIN_RT
using Helper = Base.Helper;


using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
#else
using OuyaSDK;
#endif

namespace PlatformBase
{
    /// <summary>
    /// A Movable is a Drawable with a position expressed in local and/or world coordinates. Thus, it
    /// is possible to handle hierarchies of different games, with one Movable parented to another
    /// Movable. A Movable may also be animated through a IPositionUpdater.
    /// </summary>
    public class Movable : Base.Drawable
    {
        /// <summary>
        /// Position of the Movable in its parent's referential.
        /// </summary>
        private Vector2 m_localPosition;

        /// <summary>
        /// Temp for local calculations.
        /// </summary>
        private Point m_worldPositionTemp;

        /// <summary>
        /// Animates the Movable.
        /// </summary>
        private IPositionUpdater m_positionUpdater = null;

        /// <summary>
        /// Parent Movable of the Movable.
        /// </summary>
        private Movable m_parent = null;

        /// <summary>
        /// Keeps track of instances of Movable that have called Movable.Parent this frame.
        /// </summary>
        private bool m_alreadyParentedInThisFrame;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="content">Content reserved.</param>
        /// <param name="pictureName">Visual's file name.</param>
        public Movable(ContentManager content, string pictureName) : base(content, pictureName)
        {
            m_localPosition = Vector2.Zero;
            m_worldPositionTemp = Point.Zero;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="content">Content reserved.</param>
        /// <param name="a_pictureTex">Loaded visual.</param>
        public Movable(ContentManager content, Texture2D a_pictureTex) : base(content, a_pictureTex)
        {
            m_localPosition = Vector2.Zero;
            m_worldPositionTemp = Point.Zero;
        }

        /// <summary>
        /// Callback executed when the position of the Movable is changed.
        /// </summary>
        public virtual void OnMove()
        {
        }

        /// <summary>
        /// Callback executed before the Movable is parented to another Movable.
        /// </summary>
        /// <returns>Whether the parenting may be executed or not.</returns>
        public virtual bool OnPreReparent()
        {
            return true;
        }

        /// <summary>
        /// Callback executed after the Movable has been parented to another Movable.
        /// </summary>
        public virtual void OnReparented()
        {
        }

        /// <summary>
        /// Unlocks the Movable and parent is set to null.
        /// </summary>
        public override void Unlock()
        {
            Parent = null;

            base.Unlock();
        }

        /// <summary>
        /// Executed every frame to animate the Movable.
        /// </summary>
        /// <param name="gameTime">Game time.</param>
        /// <returns>Whether an update was actually executed.</returns>
        public override bool Update(GameTime gameTime)
        {
            bool hasMoved = false;

            // Manage animations.
            if (PositionUpdater != null)
            {
                hasMoved = PositionUpdater.Update(gameTime);

                if (hasMoved && PositionUpdater != null)
                {
                    LocalPosition = PositionUpdater.GetPosition();
                }
            }

            hasMoved |= base.Update(gameTime);

            return hasMoved;
        }

        /// <summary>
        /// Gets and sets the position of the Movable in its parent's referential.
        /// </summary>
        public Vector2 LocalPosition
        {
            get
            {
                if (PositionUpdater != null)
                {
                    return PositionUpdater.GetPosition();
                }

                return m_localPosition;
            }
            set
            {
                if (PositionUpdater != null)
                {
                    PositionUpdater.SetPosition(value);
                }
                else
                {
                    m_localPosition = value;
                }

                Point worldPoint = WorldPosition;
                m_spriteRectangle.X = worldPoint.X;
                m_spriteRectangle.Y = worldPoint.Y;

                OnMove();
            }
        }

        /// <summary>
        /// Gets the position of the Movable in its world's referential, i.e., the current
        /// playfield's absolute referential.
        /// </summary>
        public Point WorldPosition
        {
            get
            {
                m_worldPositionTemp.X = (int)LocalPosition.X;
                m_worldPositionTemp.Y = (int)LocalPosition.Y;

                if (Parent != null)
                {
                    m_worldPositionTemp.X += Parent.WorldPosition.X;
                    m_worldPositionTemp.Y += Parent.WorldPosition.Y;
                }

                return m_worldPositionTemp;
            }
        }

        /// <summary>
        /// Gets and sets the position animator.
        /// </summary>
        public IPositionUpdater PositionUpdater
        {
            get
            {
                return m_positionUpdater;
            }
            set
            {
                m_positionUpdater = value;
            }
        }

        /// <summary>
        /// Gets and sets the parent Movable of the Movable.
        /// </summary>
        public Movable Parent
        {
            get
            {
                return m_parent;
            }
            set
            {
                /// Precondition: it may be that both the platform and the player have been parented, e.g., for short
                /// platforms in PlatformWaterSync mode, or during a rebound with hysteresis. To circumvent
                /// this issue, skip OnPreReparent if the Movable has already been parented in the current frame, and
                /// if the old Parent is located above the new parent, i.e., its Y screen position is less than that of 
                /// the new Parent.

                bool continueParenting = !AlreadyParentedInThisFrame
                    || value == null
                    || m_parent == null
                    || m_parent.WorldPosition.Y - value.WorldPosition.Y > 0.01f;

                AlreadyParentedInThisFrame = true;

                if (continueParenting && (m_parent != value)
                    && OnPreReparent())
                {
                    // Store off parent-less world position
                    Point worldPosition = WorldPosition;

                    // From the current local position, determine what global position
                    // we stand at when parented
                    Movable newParent = value;
                    Point localPosition = worldPosition;

                    if (newParent != null)
                    {
                        localPosition.X -= newParent.WorldPosition.X;
                        localPosition.Y -= newParent.WorldPosition.Y;
                    }

                    m_parent = value;

                    // Move to parented position
                    LocalPosition = new Vector2(localPosition.X, localPosition.Y);

                    OnReparented();
                }
            }
        } // !Parent

        public bool AlreadyParentedInThisFrame
        {
            get
            {
                return m_alreadyParentedInThisFrame;
            }
            set
            {
                m_alreadyParentedInThisFrame = value;
            }
        }
    }
}
