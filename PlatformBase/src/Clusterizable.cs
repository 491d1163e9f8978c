#if !WIN_RT
using Helper = Base.Helper;
using Base;
#endif

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace PlatformBase
{
    /// <summary>
    /// A Clusterizable holds informations to store itself in different clusters of a ClusterGrid,
    /// and provides to be an object that colliders may test their collisions with.
    /// </summary>
    public class Clusterizable : Collidable
    {
        /// <summary>
        /// ClusterGrid in which clusters are stored.
        /// </summary>
        private ClusterSet m_commonClusterSet;

        /// <summary>
        /// Cluster grid area where the Clusterizable is currently in.
        /// </summary>
        private Rectangle m_busyCellsRectangle;

        /// <summary>
        /// Cluster grid area of a Clusterizable in no cell; unlike Rectangle.Empty, it is not cell (0,0).
        /// </summary>
        private static readonly Rectangle ms_noBusyCells = new Rectangle(-1, -1, -1, -1);

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="content">Content reserved.</param>
        /// <param name="pictureName">Visual's file name.</param>
        /// <param name="collisionName">Outline file's name.</param>
        /// <param name="clusterSet">Cluster grid.</param>
        public Clusterizable(ContentManager content, string pictureName, string collisionName, ClusterSet clusterSet)
            : base(content, pictureName, collisionName)
        {
            Construct(clusterSet);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="content">Content reserved.</param>
        /// <param name="a_pictureTex">Loaded visual.</param>
        /// <param name="a_collisionTex">Loaded outline.</param>
        /// <param name="clusterSet">Cluster grid set.</param>
        public Clusterizable(ContentManager content, Texture2D a_pictureTex, Texture2D a_collisionTex, ClusterSet clusterSet)
            : base(content, a_pictureTex, a_collisionTex)
        {
            Construct(clusterSet);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="content">Content reserved.</param>
        /// <param name="a_pictureTex">Loaded visual.</param>
        /// <param name="a_collisionTex">Loaded outline.</param>
        /// <param name="a_collisionColorArray">Data of outline.</param>
        /// <param name="clusterSet">Cluster grid set.</param>
        public Clusterizable(ContentManager content, Texture2D a_pictureTex, Texture2D a_collisionTex,
            Color[] a_collisionColorArray, ClusterSet clusterSet)
            : base(content, a_pictureTex, a_collisionTex, a_collisionColorArray)
        {
            Construct(clusterSet);
        }

        /// <summary>
        /// Called by constructors.
        /// </summary>
        /// <param name="clusterSet">Cluster grid.</param>
        private void Construct(ClusterSet clusterSet)
        {
            m_busyCellsRectangle = ms_noBusyCells;
            
            CommonClusterSet = clusterSet;
        }

        /// <summary>
        /// Locks the Clusterizable and makes it visible.
        /// </summary>
        /// <param name="a_poolIndex">Index of the pool.</param>
        /// <param name="a_objectIndex">Index of the object in the pool.</param>
        public override void Lock(int a_poolIndex, int a_objectIndex)
        {
            base.Lock(a_poolIndex, a_objectIndex);
            Visible = true;
        }

        /// <summary>
        /// Unlocks the Clusterizable and removes it from the Clusters grids.
        /// </summary>
        public override void Unlock()
        {
            RemoveFromCluster();
            base.Unlock();
        }

        /// <summary>
        /// Stops the Clusterizable from being tested against any collision.
        /// </summary>
        public void RemoveFromCluster()
        {
            Visible = false;
            BusyCellsRectangle = ms_noBusyCells;
        }

        /// <summary>
        /// Executed when the Clusterizable moves; adds it to the cluster grids.
        /// </summary>
        public override void OnMove()
        {
            if (CommonClusterSet != null)
            {
                if (!Visible)
                {
                    CleanBusyCells();
                    return;
                }

                Rectangle rectangle = m_commonClusterSet.GetCellsFromRectangle(m_spriteRectangle);

                if (BusyCellsRectangle == rectangle)
                {
                    return;
                }

                CleanAddBusyCells();
            }
        }

        /// <summary>
        /// Executed when the rendering visibility is changed.
        /// </summary>
        public override void OnVisibilityChanged()
        {
            base.OnVisibilityChanged();

            if (CommonClusterSet != null)
            {
                OnMove();
            }
        }

        /// <summary>
        /// Gets the bounding cells of the Clusterizable.
        /// </summary>
        /// <returns>Bounding cells rectangle.</returns>
        public virtual Rectangle GetBusyCellsRectangle()
        {
            return m_commonClusterSet.GetCellsFromRectangle(m_spriteRectangle);
        }

        /// <summary>
        /// Updates the Clusterizable.
        /// </summary>
        /// <param name="gameTime">Game time.</param>
        /// <returns>True if the Clusterizable has actually been updated this frame.</returns>
        public override bool Update(GameTime gameTime)
        {
            return base.Update(gameTime);
        }

        /// <summary>
        /// Gets and sets the cluster grid in which all Clusterizables, including the Clusterizable, fit.
        /// </summary>
        public ClusterSet CommonClusterSet
        {
            get
            {
                return m_commonClusterSet;
            }
            set
            {
                m_commonClusterSet = value;
            }
        }

        /// <summary>
        /// Gets and sets cluster grid area where the Clusterizable is currently in.
        /// </summary>
        public Rectangle BusyCellsRectangle
        {
            get
            {
                return m_busyCellsRectangle;
            }
            set
            {
                m_busyCellsRectangle = value;
            }
        }

        /// <summary>
        /// Cleans triggering the bounding cells where the Clusterizable fits.
        /// </summary>
        public void CleanBusyCells()
        {
            if (CommonClusterSet == null)
            {
                return;
            }

            CommonClusterSet.CleanBusyCells(this);
            BusyCellsRectangle = ms_noBusyCells;
        }

        /// <summary>
        /// Triggers the bounding area cells where a Clusterizable fits into. This will
        /// ease the detection of Clusterizables colliding with other Clusterizables.
        /// </summary>
        /// <param name="a_rectangle">Bounding cell grid rectangle.</param>
        public void AddBusyCells(Rectangle a_rectangle)
        {
            if (CommonClusterSet == null)
            {
                return;
            }

            m_commonClusterSet.AddBusyCells(this, ref a_rectangle);
            BusyCellsRectangle = a_rectangle;
        }

        /// <summary>
        /// Combines CleanBusyCells and AddBusyCells.
        /// </summary>
        /// @see CleanBusyCells
        /// @see AddBusyCells
        public void CleanAddBusyCells()
        {
            if (CommonClusterSet == null)
            {
                return;
            }

            CleanBusyCells();
            AddBusyCells(GetBusyCellsRectangle());
        }
    }
}
