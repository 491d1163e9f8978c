/*
 * Plays the shared game on each difficulty and checks its rules: the castle built per difficulty,
 * checkpoints and their completions, standing on and jumping off a platform, a hit and the
 * respawn, the ghost that follows the trail, the princess door's win limits with the saved scores,
 * and the end of the trial. Rather than steer the hero, most tests put it on a level object with
 * GameDriver.Touch and then play frames, finding objects in the level's layer lists by type,
 * position or completion. Every test goes back to the main menu in a finally, and those that
 * change the save file or the trial flag put them back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Base;
using CastlePain;
using Highscores2;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PlatformBase;
using Xunit;

namespace Tests
{
    [Collection("Game")]
    public class GameplayTests
    {
        private GameFixture m_fixture;
        private ScreenManager m_screenManager;

        public GameplayTests(GameFixture a_fixture)
        {
            m_fixture = a_fixture;
            m_screenManager = a_fixture.ScreenManager;
        }

        /// <summary>
        /// Only the near and nearest layers are searched, near first; ElementAt(1) below depends on
        /// that order.
        /// </summary>
        private static IEnumerable<CheckPoint> CheckPoints(GameplayScreen a_screen)
        {
            return a_screen.CurrentLevel.NearDynamicObjects.Concat(a_screen.CurrentLevel.NearestDynamicObjects).OfType<CheckPoint>();
        }

        /// <summary>
        /// Single fails the test if no checkpoint or more than one carries the completion;
        /// checkpoints without one are skipped.
        /// </summary>
        private static CheckPoint CheckPointOf(GameplayScreen a_screen, ECompletion a_completion)
        {
            return CheckPoints(a_screen).Single(cp => cp.Completion != null && cp.Completion.Completion == a_completion);
        }

        private Texture2D EndingPicture()
        {
            EndingScreen ending = Assert.IsType<EndingScreen>(GameDriver.Top(m_screenManager));
            // m_picture is private to EndingScreen, so it is read by reflection; the caller must
            // have an EndingScreen on top.
            return GameDriver.Private<Texture2D>(ending, typeof(EndingScreen), "m_picture");
        }

        private Texture2D GameOverPicture(ECompletion a_completion)
        {
            // The picture is looked up by the completion's int value; Assert.Same against the
            // ending's texture works because a ContentManager hands back the same instance for an
            // asset it has already loaded.
            return m_fixture.Content.Load<Texture2D>(EndingScreen.m_GameOverPictures[(int)a_completion]);
        }

        [Fact]
        public void StoryBuildsTheCastleOfTheChosenDifficulty()
        {
            int[] objectCounts = new int[3];
            HashSet<Texture2D> nearestBackgrounds = new HashSet<Texture2D>();

            try
            {
                for (int difficulty = 0; difficulty < 3; ++difficulty)
                {
                    GameplayScreen.ReturnToMainMenu(m_screenManager);
                    // Enter opens the main menu's first entry, the difficulty menu, and each Right
                    // moves one difficulty along, so loop passes 0, 1 and 2 pick Easy, Medium and
                    // HardCore.
                    GameDriver.Press(m_screenManager, Keys.Enter);
                    for (int move = 0; move < difficulty; ++move)
                    {
                        GameDriver.Press(m_screenManager, Keys.Right);
                    }
                    GameDriver.Press(m_screenManager, Keys.Enter);

                    GameplayScreen screen = Assert.IsType<GameplayScreen>(GameDriver.Top(m_screenManager));
                    Level level = screen.CurrentLevel;
                    Assert.Equal(new Vector2(140, 623), screen.CurrentHero.LocalPosition);
                    objectCounts[difficulty] = level.FarestDynamicObjects.Count + level.FarDynamicObjects.Count
                        + level.NearDynamicObjects.Count + level.NearestDynamicObjects.Count;
                    nearestBackgrounds.Add(level.NearestBackground.PictureTex);
                }
            }
            finally
            {
                GameplayScreen.ReturnToMainMenu(m_screenManager);
            }

            // Easy, Medium, HardCore: each adds hazards to the one before.
            Assert.True(objectCounts[0] < objectCounts[1] && objectCounts[1] < objectCounts[2], string.Join(", ", objectCounts));
            // Three distinct textures in the set mean each difficulty has a nearest background of
            // its own.
            Assert.Equal(3, nearestBackgrounds.Count);
        }

        [Fact]
        public void TouchedCheckPointBecomesActiveAndGivesItsCompletion()
        {
            GameplayScreen screen = GameDriver.Play(m_screenManager, EGamerLevel.Easy);

            try
            {
                Hero hero = screen.CurrentHero;
                CheckPointManager manager = hero.CurrentCheckPointManager;
                CheckPoint start = manager.ActiveCheckPoint;
                CheckPoint hidden = CheckPoints(screen).First(cp => !cp.Visible);
                CheckPoint volcano = CheckPointOf(screen, ECompletion.Volcano);

                GameDriver.Touch(m_screenManager, hero, hidden);
                Assert.Same(hidden, manager.ActiveCheckPoint);
                // The TextureUpdater goes with the active checkpoint: the hidden one gets it, and
                // the start loses it and shows the still picture named by that string table entry.
                Assert.NotNull(hidden.TextureUpdater);
                Assert.Null(start.TextureUpdater);
                Assert.Same(m_fixture.Content.Load<Texture2D>(StringTable.Get(60175512)), start.PictureTex);
                Assert.Equal((int)ECompletion.Tomb, (int)hero.Completion);

                GameDriver.Touch(m_screenManager, hero, volcano);
                Assert.Same(volcano, manager.ActiveCheckPoint);
                Assert.Equal((int)ECompletion.Volcano, (int)hero.Completion);
                // The trail lists checkpoints in the order they became active, beginning with the
                // one active at the start.
                Assert.Equal(new[] { start, hidden, volcano }, manager.Trail);
                Assert.Equal(0, hero.Deaths);
            }
            finally
            {
                GameplayScreen.ReturnToMainMenu(m_screenManager);
            }
        }

        [Fact]
        public void HeroStandsOnAPlatformAndJumpsOffIt()
        {
            GameplayScreen screen = GameDriver.Play(m_screenManager, EGamerLevel.Medium);

            try
            {
                Hero hero = screen.CurrentHero;
                Platform platform = screen.CurrentLevel.NearestDynamicObjects.OfType<Platform>().Single(p => p.LocalPosition == new Vector2(1102, 488));

                // Placing the hero one picture height above the platform's position leaves it just
                // over the platform, so ten frames let it settle and be parented to it.
                hero.LocalPosition = platform.LocalPosition - new Vector2(0, hero.PictureTex.Height);
                GameDriver.Step(m_screenManager, 10);
                Assert.Same(platform, hero.Parent);
                int restY = hero.WorldPosition.Y;

                GameDriver.Press(m_screenManager, Keys.Space);
                GameDriver.Step(m_screenManager, 2);
                // Screen Y grows downwards, so a Y more than 10 below the resting one, two frames
                // after the one-frame press of Space, means the hero rose off the platform.
                Assert.True(hero.WorldPosition.Y < restY - 10, hero.WorldPosition.Y + " from " + restY);
            }
            finally
            {
                GameplayScreen.ReturnToMainMenu(m_screenManager);
            }
        }

        [Fact]
        public void HitCostsADeathAndRespawnsTheHeroAtTheActiveCheckPoint()
        {
            GameplayScreen screen = GameDriver.Play(m_screenManager, EGamerLevel.Easy);

            try
            {
                Hero hero = screen.CurrentHero;
                // The second checkpoint in CheckPoints' order, near layer first.
                CheckPoint second = CheckPoints(screen).ElementAt(1);
                Obstacle obstacle = screen.CurrentLevel.FarestDynamicObjects.OfType<Obstacle>().First();

                GameDriver.Touch(m_screenManager, hero, second);
                GameDriver.Touch(m_screenManager, hero, obstacle);
                Assert.Equal(1, hero.Deaths);
                Assert.False(hero.Visible);
                Assert.True(hero.CurrentHitFx.Visible);
                // The hit effect is placed at the obstacle's X while the hero, hidden, is already
                // moved onto the active checkpoint.
                Assert.Equal(obstacle.LocalPosition.X, hero.CurrentHitFx.LocalPosition.X);
                Assert.Equal(second.LocalPosition, hero.LocalPosition);

                // The hit effect runs 13 frames of 45 ms, then shows the hero again.
                GameDriver.Step(m_screenManager, 20);
                // 20 frames of 33 ms make 660 ms, more than the 585 ms of 13 frames of 45 ms, so
                // the effect has finished.
                Assert.True(hero.Visible);
                Assert.False(hero.CurrentHitFx.Visible);
                Assert.Equal(second.LocalPosition.X, hero.LocalPosition.X);
                // After the respawn the hero is a child of the level again, still with one death
                // and the game running.
                Assert.Same(screen.CurrentLevel, hero.Parent);
                Assert.Equal(1, hero.Deaths);
                Assert.Equal(EGameStatus.Running, hero.GameStatus);
            }
            finally
            {
                GameplayScreen.ReturnToMainMenu(m_screenManager);
            }
        }

        [Fact]
        public void GhostWokenByItsFlameFollowsTheTrailAndEndsTheGame()
        {
            GameplayScreen screen = GameDriver.Play(m_screenManager, EGamerLevel.Easy);

            try
            {
                Hero hero = screen.CurrentHero;
                Ghost ghost = hero.CurrentGhost;
                GhostFire flame = screen.CurrentLevel.NearDynamicObjects.OfType<GhostFire>().Single();
                CheckPoint volcano = CheckPointOf(screen, ECompletion.Volcano);

                // Touching the Volcano checkpoint first makes it the end of the trail the ghost
                // follows once woken.
                GameDriver.Touch(m_screenManager, hero, volcano);
                Assert.False(ghost.IsAwake);
                GameDriver.Touch(m_screenManager, hero, flame);
                Assert.True(ghost.IsAwake);
                Assert.Equal(flame.LocalPosition, ghost.LocalPosition);

                // 31 frames of 33 ms at 7 moves a second: 7 one-pixel moves towards the Volcano
                // checkpoint, the last of the trail when the ghost woke (right of and below the flame).
                GameDriver.Step(m_screenManager, 30);
                // Touch played one frame and Step 30 more: 31 × 33 ms = 1023 ms, which at 7 moves
                // a second gives the 7 moves.
                Assert.Equal(flame.LocalPosition + new Vector2(7, 7), ghost.LocalPosition);

                // The ghost wakes on the flame, so on the hero touching it: the catch may come at once
                // or after the trail; either way the bound leaves it time.
                GameDriver.PlayToTheEnd(m_screenManager, hero, 3000);
                Assert.Equal(EGameStatus.Over, hero.GameStatus);
                Assert.Same(GameOverPicture(ECompletion.Volcano), EndingPicture());
            }
            finally
            {
                GameplayScreen.ReturnToMainMenu(m_screenManager);
            }
        }

        /// <summary>
        /// A new game of HardCore whose hero has died a_deaths times and played a_playTime, taken to
        /// the princess's door.
        /// </summary>
        private Hero ReachTheDoor(int a_deaths, TimeSpan a_playTime)
        {
            // Going back to the main menu first gives each call a fresh game with a new hero,
            // whatever the previous call left on top.
            GameplayScreen.ReturnToMainMenu(m_screenManager);
            GameplayScreen screen = GameDriver.Play(m_screenManager, EGamerLevel.HardCore);
            Hero hero = screen.CurrentHero;

            for (int death = 0; death < a_deaths; ++death)
            {
                // A hit from no object followed by the end of the hit effect counts a death
                // without playing the effect's frames.
                hero.HandleHit(null);
                hero.OnHitFxLoop();
            }

            // Set before the door is touched, so the door judges this time.
            hero.PlayTime = a_playTime;
            GameDriver.Touch(m_screenManager, hero, screen.CurrentLevel.FarestDynamicObjects.OfType<PrincessDoor>().Single());
            return hero;
        }

        [Fact]
        public void DoorWinsWithinItsLimitsAndTheWinIsRecordedAndSaved()
        {
            CastlePainStorage storage = CastlePainStorage.Current;
            // A reference to the live table: later asserts see scores recorded during the test
            // without reading it again.
            ScoreTable hardCoreScores = storage.Scores.GetLocalTable((int)EGamerLevel.HardCore);
            storage.Save();
            byte[] savedBefore = File.ReadAllBytes(storage.FilePath);

            try
            {
                // 100 deaths and 10000 s still win, while the cases below with 101 deaths or 1 ms
                // more lose, so both limits are inclusive.
                Hero winner = ReachTheDoor(100, TimeSpan.FromSeconds(10000));
                Assert.Equal(EGameStatus.Success, winner.GameStatus);
                Assert.IsType<EndingScreen>(GameDriver.Top(m_screenManager));
                Assert.Contains(hardCoreScores.Scores, score => score.Time == winner.PlayTime && score.Deaths == 100);

                CastlePainStorage restarted = new CastlePainStorage(m_fixture.Game, false);
                // A second storage loading the file proves the win was written to disk, not only
                // added in memory.
                Assert.True(restarted.Load());
                Assert.Contains(restarted.Scores.GetLocalTable((int)EGamerLevel.HardCore).Scores,
                    score => score.Time == winner.PlayTime && score.Deaths == 100);
                int recorded = hardCoreScores.Scores.Count;

                Hero late = ReachTheDoor(0, TimeSpan.FromSeconds(10000) + TimeSpan.FromMilliseconds(1));
                Assert.Equal(EGameStatus.Over, late.GameStatus);
                Assert.Equal((int)ECompletion.Princess, (int)late.Completion);
                Assert.Same(GameOverPicture(ECompletion.Princess), EndingPicture());

                Hero tooManyDeaths = ReachTheDoor(101, TimeSpan.Zero);
                Assert.Equal(EGameStatus.Over, tooManyDeaths.GameStatus);
                Assert.Same(GameOverPicture(ECompletion.Princess), EndingPicture());

                Assert.Equal(recorded, storage.Scores.GetLocalTable((int)EGamerLevel.HardCore).Scores.Count);
            }
            finally
            {
                // Each hit played a 0.5 s sound on an OpenAL source of its own; FrameworkDispatcher
                // gives the ended ones back, as Game.Tick does every frame.
                Thread.Sleep(600);
                FrameworkDispatcher.Update();
                File.WriteAllBytes(storage.FilePath, savedBefore);
                // Loading into the current storage brings its in-memory scores back in line with
                // the restored file.
                storage.Load();
                GameplayScreen.ReturnToMainMenu(m_screenManager);
            }
        }

        [Fact]
        public void TrialEndsPastTheDemoAndBuyingLeavesItATrial()
        {
            try
            {
                Guide.SimulateTrialMode = false;
                GameplayScreen full = GameDriver.Play(m_screenManager, EGamerLevel.Easy);
                GameDriver.Touch(m_screenManager, full.CurrentHero, CheckPointOf(full, ECompletion.Foragor));
                Assert.Equal(EGameStatus.Running, full.CurrentHero.GameStatus);
                // With the full game, reaching the Foragor checkpoint keeps the game running and
                // gives its completion.
                Assert.Equal((int)ECompletion.Foragor, (int)full.CurrentHero.Completion);

                Guide.SimulateTrialMode = true;
                GameplayScreen.ReturnToMainMenu(m_screenManager);
                GameplayScreen trial = GameDriver.Play(m_screenManager, EGamerLevel.Easy);
                GameDriver.Touch(m_screenManager, trial.CurrentHero, CheckPointOf(trial, ECompletion.Pusher));
                Assert.Equal(EGameStatus.Running, trial.CurrentHero.GameStatus);
                GameDriver.Touch(m_screenManager, trial.CurrentHero, CheckPointOf(trial, ECompletion.Foragor));
                // In trial mode the Pusher checkpoint is still playable, but Foragor ends the game
                // as DemoOver.
                Assert.Equal(EGameStatus.DemoOver, trial.CurrentHero.GameStatus);

                EndingScreen ending = Assert.IsType<EndingScreen>(GameDriver.Top(m_screenManager));
                Assert.Same(m_fixture.Content.Load<Texture2D>(EndingScreen.m_DemoOverPicture), EndingPicture());
                GameDriver.Press(m_screenManager, Keys.Enter);
                Assert.Equal(EndingDemoScreenStates.Buy, ending.DemoScreenState);
                // Enter selects Buy on the demo ending, yet the game stays a trial: Guide's trial
                // flag changes only through SimulateTrialMode.
                Assert.True(Guide.IsTrialMode);
            }
            finally
            {
                // Guide starts as a trial, so true puts back its initial state for the tests that
                // follow.
                Guide.SimulateTrialMode = true;
                GameplayScreen.ReturnToMainMenu(m_screenManager);
            }
        }
    }
}
