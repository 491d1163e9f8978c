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
    /// A ClusterGridObject is a ClusterGrid in which cells store the references of the Clusterizables. Thus,
    /// cluster grid cells may be retrieved by their index. cells also keep track of the object currently
    /// being processed.
    /// </summary>
    public class ClusterSetObject : ClusterSet
    {
        /// <summary>
        /// A given cell also is kept track of its current size.
        /// </summary>
        Clusterizable[] m_clusterizablesListArray;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="a_clusterWidth">Width of a cluster.</param>
        /// <param name="a_clusterHeight">Height of a cluster.</param>
        /// <param name="a_width">Width of the cluster grid.</param>
        /// <param name="a_height">Height of the cluster grid.</param>
        public ClusterSetObject(uint a_clusterWidth, uint a_clusterHeight, uint a_width, uint a_height)
            : base(a_clusterWidth, a_clusterHeight, a_width, a_height)
        {
            uint size = Width * Height;

            m_clusterizablesListArray = new Clusterizable[size * ClusterSet.NbClusterizableByCluster_s];
        }

        /// <summary>
        /// Stores in the cluster grid a Clusterizable in the cells it is currently located.
        /// </summary>
        /// <param name="a_clusterizable">Clusterizable currentely being processed.</param>
        /// <param name="a_rectangle">Grid cell positions in X and Y.</param>
        /// @see ClusterSetObject.CleanBusyCells
        public override void AddBusyCells(Clusterizable a_clusterizable, ref Rectangle a_rectangle)
        {
            for (int i = a_rectangle.X; i <= a_rectangle.X + a_rectangle.Width; ++i)
            {
                if (i < 0 || i >= Width)
                {
                    continue;
                }

                for (int j = a_rectangle.Y; j <= a_rectangle.Y + a_rectangle.Height; ++j)
                {
                    if (j < 0 || j >= Height)
                    {
                        continue;
                    }

                    // Find free slot.
                    int k = 0;

                    int arrayOffset = ((int)(j * Width + i)) * ClusterSet.NbClusterizableByCluster_s;

                    while (k < ClusterSet.NbClusterizableByCluster_s - 1)
                    {
                        int matrixIndex = arrayOffset + k;
                        ++k;

                        if (m_clusterizablesListArray[matrixIndex] == null)
                        {
                            m_clusterizablesListArray[matrixIndex] = a_clusterizable;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes from the cluster grid a Clusterizable from the cells it is currently located.
        /// </summary>
        /// <param name="a_clusterizable">Clusterizable currentely being processed.</param>
        public override void CleanBusyCells(Clusterizable a_clusterizable)
        {
            Rectangle rectangle = a_clusterizable.BusyCellsRectangle;

            for (int i = rectangle.X; i <= rectangle.X + rectangle.Width; ++i)
            {
                if (i < 0 || i >= Width)
                {
                    continue;
                }

                for (int j = rectangle.Y; j <= rectangle.Y + rectangle.Height; ++j)
                {
                    if (j < 0 || j >= Height)
                    {
                        continue;
                    }

                    int arrayOffset = ((int)(j * Width + i)) * ClusterSet.NbClusterizableByCluster_s;

                    for (int k = 0; k < ClusterSet.NbClusterizableByCluster_s; ++k)
                    {
                        int matrixIndex = arrayOffset + k;

                        if (m_clusterizablesListArray[matrixIndex] == a_clusterizable)
                        {
                            m_clusterizablesListArray[matrixIndex] = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a Clusterizable in a given cell and at a specified index.
        /// </summary>
        /// <param name="a_position">Cell position.</param>
        /// <param name="a_index">Index in the given cell.</param>
        /// <returns>Null if the element has not been found.</returns>
        public override Clusterizable GetClusterizables(Point a_position, int a_index)
        {
            if (a_position.X < 0 || a_position.X >= Width || a_position.Y < 0 || a_position.Y >= Height)
            {
                return null;
            }

            return m_clusterizablesListArray[(a_position.Y * Width + a_position.X) * ClusterSet.NbClusterizableByCluster_s + a_index];
        }

    }
}
