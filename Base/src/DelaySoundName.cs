namespace Base
{
    /// <summary>
    /// A sound effect's asset name and the minimum delay between two of its plays.
    /// </summary>
    public class DelaySoundName
    {
        private int m_delayMs;
        private string m_name;

        public DelaySoundName(int a_delayMs, string a_name)
        {
            m_delayMs = a_delayMs;
            m_name = a_name;
        }

        public int DelayMs
        {
            get { return m_delayMs; }
        }

        public string Name
        {
            get { return m_name; }
        }
    }
}
