using Microsoft.Xna.Framework;

namespace Base
{
    /// <summary>
    /// Lays the entries row by row in a grid of equal cells.
    /// </summary>
    public class GridMenuLayouter : IMenuEntriesLayouter
    {
        private int m_columns;
        private int m_cellWidth;
        private int m_cellHeight;
        private Vector2 m_origin;

        /// <param name="a_origin">Top left corner of the first cell.</param>
        public GridMenuLayouter(int a_columns, int a_cellWidth, int a_cellHeight, Vector2 a_origin)
        {
            m_columns = a_columns;
            m_cellWidth = a_cellWidth;
            m_cellHeight = a_cellHeight;
            m_origin = a_origin;
        }

        public Vector2 GetEntryPosition(int a_index)
        {
            return m_origin + new Vector2((a_index % m_columns) * m_cellWidth, (a_index / m_columns) * m_cellHeight);
        }

        /// <summary>
        /// Moves by whole cells; moving past either end wraps around.
        /// </summary>
        public int GetNeighbour(int a_index, int a_dx, int a_dy, int a_count)
        {
            int index = (a_index + a_dx + a_dy * m_columns) % a_count;
            return index < 0 ? index + a_count : index;
        }
    }
}
