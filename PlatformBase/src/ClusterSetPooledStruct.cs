/*
 * Records which pooled objects occupy each cell of a grid, using a flat array with a fixed number
 * of slots per cell. AddBusyCells writes an object's pooled handle into a free slot of each cell
 * its rectangle covers. CleanBusyCells clears that handle from the cells of the object's stored
 * busy rectangle. GetClusterizables turns the handle in one slot back into an object through the
 * memory pool. Cells outside the grid are skipped, so rectangles may reach past its edges.
 */
using System;
using Base;
using Microsoft.Xna.Framework;

namespace PlatformBase
{
    public class ClusterSetPooledStruct : ClusterSet
    {
        public ClusterSetPooledStruct(uint a_clusterWidth,
                                      uint a_clusterHeight,
                                      uint a_width,
                                      uint a_height)
            : base(a_clusterWidth,
                   a_clusterHeight,
                   a_width,
                   a_height)
        {
            // Example: a 4 by 3 grid with 8 slots per cell gives 96 entries, and cell (1, 2) owns
            // entries 72 to 79.
            uint size = Width * Height;
            m_pooledStructArray = new PooledStruct[size * NbClusterizableByCluster_s];
            // Each slot starts with the not-used marker, because the add and clean loops find free
            // slots by comparing against it.
            for (int i = 0; i < size * NbClusterizableByCluster_s; ++i)
                m_pooledStructArray[i] = PooledStruct.ms_pooledStructNotUsed;
            m_pooledStructArrayLength = m_pooledStructArray.Length;
        }

        public override void AddBusyCells(Clusterizable a_clusterizable, ref Rectangle a_rectangle)
        {
            // Both bounds are inclusive, so X 2 with Width 1 covers columns 2 and 3.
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

                    int arrayIndex = (j * (int)Width + i) * NbClusterizableByCluster_s;
                    // Scans the cell's block from its first slot and stops at the first free one;
                    // if none is met, the object is not recorded for that cell.
                    for (int k = 0; k < NbClusterizableByCluster_s - 1; ++k)
                    {
                        int index = arrayIndex + k;
                        if (index < 0 ||
                            index >= m_pooledStructArrayLength)
                            break;

                        if (m_pooledStructArray[index] == PooledStruct.ms_pooledStructNotUsed)
                        {
                            m_pooledStructArray[index] = a_clusterizable.PooledStruct;
                            break;
                        }
                    }
                }
            }
        }

        public override void CleanBusyCells(Clusterizable a_clusterizable)
        {
            // The stored busy rectangle decides which cells are cleared, so the handle is found
            // only if that rectangle still covers the cells that AddBusyCells filled.
            Rectangle busyCellsRect = a_clusterizable.BusyCellsRectangle;
            for (int i = busyCellsRect.X; i <= busyCellsRect.X + busyCellsRect.Width; ++i)
            {
                if (i < 0 || i >= Width)
                {
                    continue;
                }

                for (int j = busyCellsRect.Y; j <= busyCellsRect.Y + busyCellsRect.Height; ++j)
                {
                    if (j < 0 || j >= Height)
                    {
                        continue;
                    }

                    int arrayIndex = (j * (int)Width + i) * NbClusterizableByCluster_s;
                    for (int k = 0; k < NbClusterizableByCluster_s; ++k)
                    {
                        int index = arrayIndex + k;
                        if (index < 0 ||
                            index >= m_pooledStructArrayLength)
                            break;

                        // Only the first matching slot in a cell is cleared, so a handle added
                        // twice to a cell needs two cleans.
                        if (m_pooledStructArray[index] == a_clusterizable.PooledStruct)
                        {
                            m_pooledStructArray[index] = PooledStruct.ms_pooledStructNotUsed;
                            break;
                        }
                    }
                }
            }
        }

        public override Clusterizable GetClusterizables(Point a_position, Int32 a_index)
        {
            if (a_position.X < 0 || a_position.X >= Width || a_position.Y < 0 || a_position.Y >= Height)
            {
                return null;
            }

            // Pool must be assigned before this call, since calling GetObject on a null pool
            // throws. The cell offset is computed as a long before the slot index is added.
            return (Clusterizable)Pool.GetObject(m_pooledStructArray[(a_position.Y * (long)Width + a_position.X) * NbClusterizableByCluster_s + a_index]);
        }

        public MemoryPool Pool
        {
            get
            {
                return m_pool;
            }
            set
            {
                m_pool = value;
            }
        }

        private MemoryPool m_pool;
        private PooledStruct[] m_pooledStructArray;
        private int m_pooledStructArrayLength;
    }
}
