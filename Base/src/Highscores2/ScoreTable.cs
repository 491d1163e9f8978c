using System;
using System.Collections.Generic;
using System.IO;

namespace Highscores2
{
    /// <summary>
    /// The best scores of one difficulty, ranked by time, then deaths.
    /// </summary>
    public class ScoreTable
    {
        public const int MaxScores = 10;

        private List<Score> m_scores = new List<Score>();

        public IList<Score> Scores
        {
            get { return m_scores.AsReadOnly(); }
        }

        /// <summary>
        /// Ranks a score; it is dropped if MaxScores better ones are already there.
        /// </summary>
        public void Add(Score a_score)
        {
            int rank = 0;

            while (rank < m_scores.Count && !a_score.IsBetterThan(m_scores[rank]))
            {
                ++rank;
            }

            m_scores.Insert(rank, a_score);

            if (m_scores.Count > MaxScores)
            {
                m_scores.RemoveAt(MaxScores);
            }
        }

        /// <summary>
        /// Ranks every score of another table into this one.
        /// </summary>
        public void Merge(ScoreTable a_table)
        {
            foreach (Score score in a_table.m_scores)
            {
                Add(score);
            }
        }

        public void Write(BinaryWriter a_writer)
        {
            a_writer.Write(m_scores.Count);

            foreach (Score score in m_scores)
            {
                a_writer.Write(score.Time.Ticks);
                a_writer.Write(score.Deaths);
            }
        }

        public static ScoreTable Read(BinaryReader a_reader)
        {
            ScoreTable table = new ScoreTable();
            int count = a_reader.ReadInt32();

            for (int i = 0; i < count; ++i)
            {
                long ticks = a_reader.ReadInt64();
                table.Add(new Score(TimeSpan.FromTicks(ticks), a_reader.ReadInt32()));
            }

            return table;
        }
    }
}
