using Microsoft.Xna.Framework;

namespace Base
{
    /// <summary>
    /// Places the entries of a menu and tells which entry lies next to another.
    /// </summary>
    public interface IMenuEntriesLayouter
    {
        Vector2 GetEntryPosition(int a_index);

        /// <summary>
        /// Entry reached from a_index by a_dx columns and a_dy rows, among a_count entries.
        /// </summary>
        int GetNeighbour(int a_index, int a_dx, int a_dy, int a_count);
    }
}
