#if !WIN_RT
using Helper = Base.Helper;

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
#else
using OuyaSDK;
#endif

namespace PlatformBase
{
    /// <summary>
    /// A ClusterGrid holds information about RefinedCollisionActors that have been clusterized,
    /// i.e., whose cluster cells are stored in cluster grid to reduce collision tests.
    /// </summary>
    public class ClusterSet
    {
        static int ms_nbClusterizableByCluster = 10;

        /// <summary>
        /// Dimensions of a given cluster.
        /// </summary>
        private uint m_clusterWidth;
        private uint m_clusterHeight;

        /// <summary>
        /// Dimensions of the cluster grid.
        /// </summary>
        private uint m_width;
        private uint m_height;

        /// <summary>
        /// Maximum number of RefinedCollisionActors in a given cell.
        /// </summary>
        static public int NbClusterizableByCluster_s
        {
            get
            {
                return ms_nbClusterizableByCluster;
            }
            set
            {
                ms_nbClusterizableByCluster = value;
            }
        }

        /// <summary>
        /// Gets and sets the dimensions of a given cluster.
        /// </summary>
        public int ClusterWidth
        {
            get
            {
                return (int)m_clusterWidth;
            }
            set
            {
                m_clusterWidth = (uint)value;
            }
        }

        public int ClusterHeight
        {
            get
            {
                return (int)m_clusterHeight;
            }
            set
            {
                m_clusterHeight = (uint)value;
            }
        }

        /// <summary>
        /// Gets and sets the dimensions of the cluster grid.
        /// </summary>
        public uint Width
        {
            get
            {
                return m_width;
            }
            set
            {
                m_width = value;
            }
        }

        public uint Height
        {
            get
            {
                return m_height;
            }
            set
            {
                m_height = value;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="a_clusterWidth">Width of a cluster.</param>
        /// <param name="a_clusterHeight">Height of a cluster.</param>
        /// <param name="a_width">Width of the cluster grid.</param>
        /// <param name="a_height">Height of the cluster grid.</param>
        protected ClusterSet(uint a_clusterWidth, uint a_clusterHeight, uint a_width, uint a_height)
        {
            m_clusterWidth = a_clusterWidth;
            m_clusterHeight = a_clusterHeight;
            m_width = a_width;
            m_height = a_height;
        }

        /// <summary>
        /// Stores in the cluster grid a RefinedCollisionActor in the cells it is currently located.
        /// </summary>
        /// <param name="a_clusterizable">RefinedCollisionActor currentely being processed.</param>
        /// <param name="a_rectangle">Grid cell positions in X and Y.</param>
        public virtual void AddBusyCells(Clusterizable a_clusterizable, ref Rectangle a_rectangle)
        {
            // Overriden.
        }

        /// <summary>
        /// Removes from the cluster grid a RefinedCollisionActor from the cells it was current located in.
        /// </summary>
        /// <param name="a_clusterizable">RefinedCollisionActor currentely being processed.</param>
        public virtual void CleanBusyCells(Clusterizable a_clusterizable)
        {
            // Overriden.
        }

        /// <summary>
        /// Returns a RefinedCollisionActor in a given cell and at a specified index.
        /// </summary>
        /// <param name="a_position">Cell position.</param>
        /// <param name="a_index">Index in the given cell.</param>
        /// <returns>Null if the element has not been found.</returns>
        public virtual Clusterizable GetClusterizables(Point a_position, int a_index)
        {
            // Overriden.
            return null;
        }

        /// <summary>
        /// Gets the bounding cells of a RefinedCollisionActor in the cluster grid.
        /// </summary>
        /// <param name="a_rectangle">RefinedCollisionActor area.</param>
        /// <returns>Position coordinates of the bounding cells.</returns>
        public Rectangle GetCellsFromRectangle(Rectangle a_rectangle)
        {
            a_rectangle.Inflate(-1, -1);

            int minX = (a_rectangle.X) / ClusterWidth;
            int minY = (a_rectangle.Y) / ClusterHeight;
            int maxX = (a_rectangle.X + a_rectangle.Width) / ClusterWidth;
            int maxY = (a_rectangle.Y + a_rectangle.Height) / ClusterHeight;

            return new Rectangle(minX, minY, maxX - minX, maxY - minY);
        }

    } // !ClusterSet
}
