/*
 * Hides a fixed number of chasers out of a row on each loop while moving the gaps only gradually.
 * The constructor lists every row with exactly a_nbGaps hidden chasers, then precomputes for each
 * row which rows may follow it; OnLoop, called per chaser index, picks a random successor row when
 * chaser 0 loops and sets each chaser's visibility from the current row.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace PlatformBase
{
    public class RainChaserManager
    {
        private int m_nbRainChasers;
        private int m_nbGaps;
        private bool[][] m_lineArray;
        private List<int>[] m_matchingLines;
        private int m_currentLineIndex;
        // One generator for every loop, so the successor rows vary from loop to loop.
        private Random m_random = new Random();
        #region Constructors
        /// <summary>
        /// a_nbGaps must not exceed a_nbRainChasers, or no row is produced and OnLoop has nothing
        /// to index. With 3 chasers and 1 gap the rows are [false,true,true], [true,false,true],
        /// [true,true,false], and the first is the starting row.
        /// </summary>
        public RainChaserManager(int a_nbRainChasers, int a_nbGaps)
        {
            m_nbRainChasers = a_nbRainChasers;
            m_nbGaps = a_nbGaps;
            m_currentLineIndex = 0;
            bool[] template = new bool[m_nbRainChasers];
            for (int i = 0; i < m_nbRainChasers; i++)
            {
                template[i] = true;
            }
            List<bool[]> lineList = new List<bool[]>();
            int startIndex = 0;
            int leftGaps = a_nbGaps;
            FillLineList(ref lineList, ref template, startIndex, leftGaps);
            // Rows are copied into fresh arrays; with zero gaps the only row listed is the
            // template itself.
            m_lineArray = new bool[lineList.Count][];
            for (int j = 0; j < lineList.Count; j++)
            {
                m_lineArray[j] = new bool[m_nbRainChasers];
                for (int k = 0; k < m_nbRainChasers; k++)
                {
                    m_lineArray[j][k] = lineList[j][k];
                }
            }
            FillMatchingLines();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Only chaser 0 advances the row, so it must be handled first in each loop for all chasers
        /// of that loop to read the same row. Each row's successor list holds the row itself, so
        /// Random.Next always gets a positive count.
        /// </summary>
        public void OnLoop(int a_rainChaserIndex, ref ChaserInfo a_chaserInfo)
        {
            if (a_rainChaserIndex == 0)
            {
                int previousLineIndex = m_currentLineIndex;
                int matchingLinesSize = m_matchingLines[previousLineIndex].Count;
                int matchingLinesIndex = m_random.Next(matchingLinesSize);
                m_currentLineIndex = m_matchingLines[m_currentLineIndex][matchingLinesIndex];
            }
            a_chaserInfo.Visible = m_lineArray[m_currentLineIndex][a_rainChaserIndex];
        }

        /// <summary>
        /// Places gaps recursively: either a gap goes at a_startIndex in a copy of the template, or
        /// that column is skipped. A row is kept only once all gaps are placed, and a branch that
        /// runs past the last column is dropped, so rows come out with earlier columns gapped
        /// first.
        /// </summary>
        private void FillLineList(ref List<bool[]> a_lineList, ref bool[] a_template, int a_startIndex, int a_leftGaps)
        {
            if (a_leftGaps == 0)
            {
                a_lineList.Add(a_template);
                return;
            }
            if (a_startIndex >= m_nbRainChasers)
            {
                return;
            }
            // A copy is needed because the skip branch below still uses the unchanged template.
            bool[] firstTemplate = new bool[m_nbRainChasers];
            for(int j = 0; j < m_nbRainChasers; j++)
            {
                firstTemplate[j] = a_template[j];
            }
            firstTemplate[a_startIndex] = false;
            FillLineList(ref a_lineList, ref firstTemplate, a_startIndex + 1, a_leftGaps - 1);
            FillLineList(ref a_lineList, ref a_template, a_startIndex + 1, a_leftGaps);
            
        }

        /// <summary>
        /// For each row, lists the indexes of the rows allowed to follow it, including itself.
        /// </summary>
        private void FillMatchingLines()
        {
            m_matchingLines = new List<int>[m_lineArray.Length];
            for (int i = 0; i < m_matchingLines.Length; i++)
            {
                m_matchingLines[i] = new List<int>();
                bool[] firstLine = m_lineArray[i];
                for (int j = 0; j < m_matchingLines.Length; j++)
                {
                    bool[] secondLine = m_lineArray[j];
                    if (AreMatching(firstLine, secondLine))
                    {
                        m_matchingLines[i].Add(j);
                    }
                }
            }
        }

        /// <summary>
        /// Two rows match when every gap of the first row has a gap in the second row at the same
        /// column or a neighbour; columns past either edge count as filled. With 3 chasers and 1
        /// gap, a gap at column 0 may move to column 0 or 1 but not 2, since second[0] and
        /// second[1] are both true.
        /// </summary>
        private bool AreMatching(bool[] firstLine, bool[] secondLine)
        {
            for (int i = 0; i < m_nbRainChasers; i++)
            {
                if (!firstLine[i])
                {
                    if (i == 0 || secondLine[i - 1])
                    {
                        if (secondLine[i])
                        {
                            if (i == m_nbRainChasers - 1 || secondLine[i + 1])
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }
        #endregion
    }
}
