using System.IO;

namespace Highscores2
{
    /// <summary>
    /// Score tables per difficulty: the local ones, kept in the save file, and the online ones,
    /// which are the local ones merged with the tables received from other players.
    /// </summary>
    public class Highscores
    {
        private ScoreTable[] m_localTables;
        private ScoreTable[] m_receivedTables;

        public Highscores(int a_nbDifficulties)
        {
            m_localTables = new ScoreTable[a_nbDifficulties];
            m_receivedTables = new ScoreTable[a_nbDifficulties];

            for (int i = 0; i < a_nbDifficulties; ++i)
            {
                m_localTables[i] = new ScoreTable();
                m_receivedTables[i] = new ScoreTable();
            }
        }

        public int NbDifficulties
        {
            get { return m_localTables.Length; }
        }

        public ScoreTable GetLocalTable(int a_difficulty)
        {
            return m_localTables[a_difficulty];
        }

        public ScoreTable GetOnlineTable(int a_difficulty)
        {
            ScoreTable table = new ScoreTable();
            table.Merge(m_localTables[a_difficulty]);
            table.Merge(m_receivedTables[a_difficulty]);
            return table;
        }

        public void Record(int a_difficulty, Score a_score)
        {
            m_localTables[a_difficulty].Add(a_score);
        }

        /// <summary>
        /// Takes a table that another player shared.
        /// </summary>
        public void Receive(int a_difficulty, ScoreTable a_table)
        {
            m_receivedTables[a_difficulty].Merge(a_table);
        }

        public void WriteLocal(BinaryWriter a_writer)
        {
            foreach (ScoreTable table in m_localTables)
            {
                table.Write(a_writer);
            }
        }

        public void ReadLocal(BinaryReader a_reader)
        {
            for (int i = 0; i < m_localTables.Length; ++i)
            {
                m_localTables[i] = ScoreTable.Read(a_reader);
            }
        }
    }
}
