#if !WIN_RT
using Helper = Base.Helper;

using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
#else
using OuyaSDK;
#endif

namespace PlatformBase
{
    /// <summary>
    /// A Collider is a Collidable that tests the collisions with other Collidables.
    /// </summary>
    public class Collider : Collidable
    {
        const float mc_deadZone = 0.1f;
        const float mc_verticalHorizontalThreshold = 0.5f;

        /// <summary>
        /// Discrete approximations for the 4 directions.
        /// </summary>
        private static Vector2 ms_downDirection = new Vector2(0.0f, 1.0f);
        private static Vector2 ms_upDirection = new Vector2(0.0f, -1.0f);
        private static Vector2 ms_leftDirection = new Vector2(-1.0f, 0.0f);
        private static Vector2 ms_rightDirection = new Vector2(1.0f, 0.0f);

        /// <summary>
        /// Stores succesive CollisionStruct, so that a Collidable can send all its CollisionStruct with a single call
        /// to Collider.HandleEntry.
        /// </summary>
        private List<CollisionStruct> m_collisionStructList;

        /// <summary>
        /// Flags whether the Collidable is currently colliding with another Collidable or not.
        /// </summary>
        private bool m_isColliding;

        /// <summary>
        /// Stores the points from the Collidable's outline.
        /// </summary>
        private Point[] m_rowUp;
        private Point[] m_rowDown;
        private Point[] m_rowLeft;
        private Point[] m_rowRight;

        /// <summary>
        /// Stores the points of the outline.
        /// </summary>
        private List<Point> m_outlinePixelList;

        private Texture2D m_impactTex;

        private Color[] m_impactTextureData;

        private float m_inputX = 0.0f;
        private float m_inputY = 0.0f;

        static public int NeutralZoneOffset_s
        {
            get
            {
                return ms_neutralZoneOffset;
            }
            set
            {
                ms_neutralZoneOffset = value;
            }
        }

        private EVert m_vert;
        protected EHor m_hor = EHor.Right;

        public float InputX
        {
            get
            {
                return m_inputX;
            }
            set
            {
                m_inputX = value;

                if (m_inputX > mc_deadZone)
                {
                    m_hor = EHor.Right;
                }
                else if (m_inputX < -mc_deadZone)
                {
                    m_hor = EHor.Left;
                }
            }
        }

        public float InputY
        {
            get
            {
                return m_inputY;
            }
            set
            {
                m_inputY = value;

                if (m_inputY > Math.Abs(m_inputX * mc_verticalHorizontalThreshold))
                {
                    m_vert = EVert.Up;
                }
                else if (m_inputY < -Math.Abs(m_inputX * mc_verticalHorizontalThreshold))
                {
                    m_vert = EVert.Down;
                }
                else if (Math.Abs(m_inputX * mc_verticalHorizontalThreshold) >= Math.Abs(m_inputY))
                {
                    m_vert = EVert.None;
                }
            }
        }

        public EVert Vert
        {
            get
            {
                return m_vert;
            }
        }

        public EHor Hor
        {
            get
            {
                return m_hor;
            }
        }

        /// <summary>
        /// Based on the input values, the corresponding Vector2 is returned.
        /// </summary>
        public Vector2 Direction
        {
            get
            {
                if (Vert == EVert.Down)
                {
                    return ms_downDirection;
                }
                else if (Vert == EVert.Up)
                {
                    return ms_upDirection;
                }
                else if (Hor == EHor.Left)
                {
                    return ms_leftDirection;
                }
                else
                {
                    return ms_rightDirection;
                }
            }
        }

        private static int ms_neutralZoneOffset = 3;

        /// <summary>
        /// Gets the list of CollisionStructs.
        /// </summary>
        public List<CollisionStruct> CollisionStructList
        {
            get
            {
                return m_collisionStructList;
            }
        }

        /// <summary>
        /// Gets the colliding status.
        /// </summary>
        public bool IsColliding
        {
            get
            {
                return m_isColliding;
            }
            set
            {
                m_isColliding = value;
            }
        }

        /// <summary>
        /// Gets and sets the points of the upper outline.
        /// </summary>
        public Point[] RowUp
        {
            get
            {
                return m_rowUp;
            }
            set
            {
                m_rowUp = value;
            }
        }

        /// <summary>
        /// Gets and sets the points of the bottom outline.
        /// </summary>
        public Point[] RowDown
        {
            get
            {
                return m_rowDown;
            }
            set
            {
                m_rowDown = value;
            }
        }

        /// <summary>
        /// Gets and sets the points of the left outline.
        /// </summary>
        public Point[] RowLeft
        {
            get
            {
                return m_rowLeft;
            }
            set
            {
                m_rowLeft = value;
            }
        }

        /// <summary>
        /// Gets and sets the points of the right outline.
        /// </summary>
        public Point[] RowRight
        {
            get
            {
                return m_rowRight;
            }
            set
            {
                m_rowRight = value;
            }
        }

        /// <summary>
        /// Gets and sets the points of the outline of the Collidable.
        /// </summary>
        public List<Point> OutlinePixelList
        {
            get
            {
                return m_outlinePixelList;
            }
            set
            {
                m_outlinePixelList = value;
            }
        }

        /// <summary>
        /// Gets and sets the deformation visual of the Collidable
        /// </summary>
        public Texture2D ImpactTex
        {
            get
            {
                return m_impactTex;
            }
            set
            {
                m_impactTex = value;
            }
        }

        /// <summary>
        /// Gets and sets the deformation data of the Collidable
        /// </summary>
        public Color[] ImpactTextureData
        {
            get
            {
                return m_impactTextureData;
            }
            set
            {
                m_impactTextureData = value;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="content">Content reserved.</param>
        /// <param name="pictureName">Visual's file name.</param>
        /// <param name="collisionName">Outline's file name.</param>
        /// <param name="impactName">Deformation's file name.</param>
        public Collider(ContentManager content, string pictureName, string collisionName, string impactName) : base(content, pictureName, collisionName)
        {
            Construct(content, impactName);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="content">Content reserved.</param>
        /// <param name="a_pictureTex">Visual's texture.</param>
        /// <param name="a_collisionTex">Outline's texture.</param>
        /// <param name="a_collisionColorArray">Outline's alpha mask.</param>
        /// <param name="a_impactName">Deformation's file name.</param>
        public Collider(ContentManager content,
            Texture2D a_pictureTex, Texture2D a_collisionTex, Color[] a_collisionColorArray, string a_impactName)
            : base(content, a_pictureTex, a_collisionTex, a_collisionColorArray)
        {
            Construct(content, a_impactName);
        }

        /// <summary>
        /// Called by the constructors.
        /// </summary>
        /// <param name="content">Content to reserve.</param>
        /// <param name="a_impactName">Deformation's file name.</param>
        private void Construct(ContentManager content, string a_impactName)
        {
            m_collisionStructList = new List<CollisionStruct>();

            m_isColliding = false;
            InitCollisionRows();
            InitOutline();

            ImpactTex = null;

            if (a_impactName.Length > 0)
            {
                ImpactTex = content.Load<Texture2D>(a_impactName);
                ExtractImpactData();
            }
        } // Construct

        /// <summary>
        /// Initializes the outline data.
        /// </summary>
        public void InitCollisionRows()
        {
            ms_neutralZoneOffset = 0;

            int rowWidth = CollisionTex.Width - 2 * ms_neutralZoneOffset;
            int rowHeight = CollisionTex.Height - 2 * ms_neutralZoneOffset;

            RowUp = new Point[rowWidth];

            for (int i = ms_neutralZoneOffset; i <= CollisionTex.Width - 1 - ms_neutralZoneOffset; ++i)
            {
                RowUp[i - ms_neutralZoneOffset].X = i;
                RowUp[i - ms_neutralZoneOffset].Y = -1;
            }

            RowDown = new Point[rowWidth];

            for (int i = ms_neutralZoneOffset; i <= CollisionTex.Width - 1 - ms_neutralZoneOffset; ++i)
            {
                RowDown[i - ms_neutralZoneOffset].X = i;
                RowDown[i - ms_neutralZoneOffset].Y = CollisionTex.Height;
            }

            RowLeft = new Point[rowHeight];

            for (int i = ms_neutralZoneOffset; i <= CollisionTex.Height - 1 - ms_neutralZoneOffset; ++i)
            {
                RowLeft[i - ms_neutralZoneOffset].X = -1;
                RowLeft[i - ms_neutralZoneOffset].Y = i;
            }

            RowRight = new Point[rowHeight];

            for (int i = ms_neutralZoneOffset; i <= CollisionTex.Height - 1 - ms_neutralZoneOffset; ++i)
            {
                RowRight[i - ms_neutralZoneOffset].X = CollisionTex.Width;
                RowRight[i - ms_neutralZoneOffset].Y = i;
            }
        } // InitCollisionRows

        /// <summary>
        /// Fills the outline list.
        /// </summary>
        public void InitOutline()
        {
            OutlinePixelList = new List<Point>();

            Color[] collisionData = CollisionColorArray;

            for (int x = 0; x < CollisionTex.Width; ++x)
            {
                int upperYValue = -1;
                int lowerYValue = -1;

                for (int y = 0; y < CollisionTex.Height; ++y)
                {
                    Color pixel = collisionData[y * CollisionTex.Width + x];

                    if (pixel == Collidable.HitCollisionColor)
                    {
                        if (upperYValue == -1)
                        {
                            upperYValue = y;
                        }
                        else
                        {
                            lowerYValue = y;
                        }
                    }
                }

                if (upperYValue != -1)
                {
                    OutlinePixelList.Add(new Point(x, upperYValue));
                }

                if (lowerYValue != -1)
                {
                    OutlinePixelList.Add(new Point(x, lowerYValue));
                }
            } // for x
        } // InitOutline

        /// <summary>
        /// Resets the members describing the collisions.
        /// Must be called at the beginning of each game tick.
        /// </summary>
        public void ClearCollisionStructList()
        {
            m_collisionStructList.Clear();
        }

        /// <summary>
        /// Adds a description of a collision against any Collidable.
        /// </summary>
        /// <param name="a_collisionStruct">Description that describes a collision: normal, direction, etc.</param>
        public void AddCollisionStruct(CollisionStruct a_collisionStruct)
        {
            for (int i = 0; i < m_collisionStructList.Count; ++i)
            {
                if (a_collisionStruct.Compare(a_collisionStruct, m_collisionStructList[i]) == 0)
                {
                    return;
                }
            }

            m_collisionStructList.Add(a_collisionStruct);
        }

        /// <summary>
        /// Extracts data from deformation visual into an alpha mask.
        /// </summary>
        public void ExtractImpactData()
        {
            ImpactTextureData = new Color[ImpactTex.Width * ImpactTex.Height];
            ImpactTex.GetData(ImpactTextureData);
        }

        /// <summary>
        /// Called by Collidable when testing the Collider again a hit if a hit occurs.
        /// </summary>
        /// <returns>True if collision test must continue.</returns>
        public virtual bool HandleHit(Collidable a_collidable)
        {
            return true;
        }

        /// <summary>
        /// Tries to make the Collider execute a jump.
        /// </summary>
        public virtual bool TestAndHandleJump()
        {
            return false;
        }

        /// <summary>
        /// Tries to make the Collider execute an exceptionnally high jump.
        /// </summary>
        /// <param name="a_injectedVerticalSpeed">Vertical speed to inject to the jump.</param>
        public virtual bool TestAndHandleBigJump(float a_injectedVerticalSpeed)
        {
            return false;
        }

        public virtual void HandleSpeedInjection(Vector2 a_injectedSpeed)
        {
        }

        /// <summary>
        /// Called by a Platform Collidable when a down collision occurs, to determine if the Platform should be set
        /// as the parent Movable of the Collider.
        /// </summary>
        /// <returns>Whether the Collider will be parented to the Platform.</returns>
        public virtual bool ParentOnDownCollision()
        {
            return true;
        }

        /// <summary>
        /// Gets the results of all collision tests this frame.
        /// </summary>
        /// <param name="a_moveX">The injected horizontal input.</param>
        /// <param name="a_moveY">The injected vertical input.</param>
        /// <param name="a_gameTimeDelta">Game time delta.</param>
        public virtual void HandleEntry(float a_moveX, float a_moveY, float a_gameTimeDelta)
        {
            InputX = a_moveX;
            InputY = a_moveY;
        }
    }
}
