namespace PlatformanceBase
{
    /// <summary>
    /// How far a game went, i.e. which ending was reached. Each game gives its own values and
    /// sets m_Creator, which gives the value a game starts from.
    /// </summary>
    public class PlatformanceCompletionEnum
    {
        public static PlatformanceCompletionEnumCreator m_Creator;

        private int m_value;

        public PlatformanceCompletionEnum(int a_value)
        {
            m_value = a_value;
        }

        public int Value
        {
            get { return m_value; }
        }

        public static explicit operator int(PlatformanceCompletionEnum a_completion)
        {
            return a_completion.m_value;
        }
    }
}
