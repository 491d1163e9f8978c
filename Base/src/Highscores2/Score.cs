using System;

namespace Highscores2
{
    /// <summary>
    /// One finished game: its time and its deaths.
    /// </summary>
    public class Score
    {
        private TimeSpan m_time;
        private int m_deaths;

        public Score(TimeSpan a_time, int a_deaths)
        {
            m_time = a_time;
            m_deaths = a_deaths;
        }

        public TimeSpan Time
        {
            get { return m_time; }
        }

        public int Deaths
        {
            get { return m_deaths; }
        }

        /// <summary>
        /// Whether this score ranks before another: a shorter time first, then fewer deaths.
        /// </summary>
        public bool IsBetterThan(Score a_score)
        {
            return m_time < a_score.m_time || (m_time == a_score.m_time && m_deaths < a_score.m_deaths);
        }
    }
}
