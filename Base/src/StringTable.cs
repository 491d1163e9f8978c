using System.Globalization;

namespace Base
{
    /// <summary>
    /// Stand-in for the program's table of hidden strings: an id stays hidden and stands for
    /// itself, so the result is the id's own decimal digits (and the asset of that name).
    /// </summary>
    public static class StringTable
    {
        public static string Get(int a_id)
        {
            return a_id.ToString(CultureInfo.InvariantCulture);
        }
    }
}
