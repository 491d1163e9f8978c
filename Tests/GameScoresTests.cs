/*
 * Checks the highscore types outside the game loop: how ScoreTable orders and caps its entries,
 * how Highscores merges a table received for a level with the local one, and when the shared
 * game's HighscoresSharing component holds a network session. The last test updates that component
 * by hand with GameDriver.Frame between steps.
 */
using System;
using System.Linq;
using Base;
using CastlePain;
using Highscores2;
using Microsoft.Xna.Framework.Net;
using Xunit;

namespace Tests
{
    [Collection("Game")]
    public class GameScoresTests
    {
        private GameFixture m_fixture;

        public GameScoresTests(GameFixture a_fixture)
        {
            m_fixture = a_fixture;
        }

        private static Score NewScore(int a_seconds, int a_deaths)
        {
            return new Score(TimeSpan.FromSeconds(a_seconds), a_deaths);
        }

        private static string Ranking(ScoreTable a_table)
        {
            // Prints each score as seconds/deaths in table order, so one string comparison checks
            // both the content and the ranking.
            return string.Join(" ", a_table.Scores.Select(score => score.Time.TotalSeconds + "/" + score.Deaths));
        }

        [Fact]
        public void TableRanksByTimeThenDeathsAndKeepsTheBestTen()
        {
            ScoreTable table = new ScoreTable();
            table.Add(NewScore(20, 0));
            table.Add(NewScore(10, 5));
            table.Add(NewScore(30, 0));
            table.Add(NewScore(10, 2));
            // The two 10 s scores rank 2 deaths before 5, so deaths only break ties in time.
            Assert.Equal("10/2 10/5 20/0 30/0", Ranking(table));

            for (int seconds = 1; seconds <= 7; ++seconds)
            {
                table.Add(NewScore(seconds, 9));
            }
            table.Add(NewScore(40, 0));

            Assert.Equal(ScoreTable.MaxScores, table.Scores.Count);
            // Eleven scores entered plus 40/0 makes twelve; the cap keeps ten, dropping 30/0 and
            // never admitting 40/0, which is slower than all of them.
            Assert.Equal("1/9 2/9 3/9 4/9 5/9 6/9 7/9 10/2 10/5 20/0", Ranking(table));
        }

        [Fact]
        public void OnlineTableIsTheLocalOneMergedWithTheReceivedOnes()
        {
            Highscores highscores = new Highscores(3);
            highscores.Record(1, NewScore(20, 1));
            ScoreTable received = new ScoreTable();
            received.Add(NewScore(30, 0));
            received.Add(NewScore(10, 4));
            highscores.Receive(1, received);

            Assert.Equal("10/4 20/1 30/0", Ranking(highscores.GetOnlineTable(1)));
            // The received scores show in the online table of level 1 but do not enter its local
            // table, and level 0 gets nothing.
            Assert.Equal("20/1", Ranking(highscores.GetLocalTable(1)));
            Assert.Empty(highscores.GetOnlineTable(0).Scores);
        }

        [Fact]
        public void SharingKeepsASessionOnlyWhileNoGameIsPlayed()
        {
            ScreenManager screenManager = m_fixture.ScreenManager;
            HighscoresSharing sharing = m_fixture.Game.Components.OfType<HighscoresSharing>().Single();
            GameplayScreen.ReturnToMainMenu(screenManager);

            try
            {
                sharing.Update(GameDriver.Frame);
                NetworkSession menuSession = sharing.Session;
                Assert.NotNull(menuSession);

                GameDriver.Play(screenManager, EGamerLevel.Easy);
                sharing.Update(GameDriver.Frame);
                Assert.Null(sharing.Session);
                // Play adds the game screen; the next update drops the menu session and disposes
                // it.
                Assert.True(menuSession.IsDisposed);

                GameplayScreen.ReturnToMainMenu(screenManager);
                sharing.Update(GameDriver.Frame);
                Assert.NotNull(sharing.Session);
            }
            finally
            {
                GameplayScreen.ReturnToMainMenu(screenManager);
            }
        }
    }
}
