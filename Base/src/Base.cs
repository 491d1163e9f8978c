namespace Base
{
    /// <summary>
    /// Hidden strings of the menus; same stand-in as StringTable.
    /// </summary>
    public static class Base
    {
        public static string bg(int a_id)
        {
            return StringTable.Get(a_id);
        }
    }
}
