namespace PlatformBaseDataTypes
{
    /// <summary>
    /// Parameters of a SwitchTextureUpdater: the names of its textures, the first one shown.
    /// </summary>
    public class SwitchTextureUpdaterParams
    {
        private string[] m_texNameFirstList;

        public SwitchTextureUpdaterParams(string[] a_texNameFirstList)
        {
            m_texNameFirstList = a_texNameFirstList;
        }

        public string[] TexNameFirstList
        {
            get { return m_texNameFirstList; }
        }
    }
}
