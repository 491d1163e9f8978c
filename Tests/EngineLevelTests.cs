/*
 * Tests level-wide machinery on the shared game: loading and unloading object banks into a dynamic
 * level, finding platforms for collision with or without a grid, where the hero falls in the draw
 * order, a cluster grid fed from a memory pool, and a menu manager that maps keys to menu actions.
 * LogDrawable writes into the hero's log, so the level's draw order reads as one sequence. Sign is
 * a describable object that carries only a layer. Objects flattens the level's layer lists for
 * comparison.
 */
using System.Collections.Generic;
using System.Linq;
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PlatformBase;
using Xunit;

namespace Tests
{
    [Collection("Game")]
    public class EngineLevelTests : EngineTestBase
    {
        public EngineLevelTests(GameFixture a_fixture) : base(a_fixture)
        {
        }

        /// <summary>
        /// Appends itself before drawing into a list shared with a LogHero, so the hero's place
        /// among the layers shows in one sequence.
        /// </summary>
        private class LogDrawable : Drawable
        {
            private List<object> m_log;

            public LogDrawable(ContentManager a_content, List<object> a_log, int a_layer) : base(a_content, "textures/hero")
            {
                m_log = a_log;
                Layer = a_layer;
            }

            public override void Draw(SpriteBatch spriteBatch, DisplayWindow a_displayWindow)
            {
                m_log.Add(this);
                base.Draw(spriteBatch, a_displayWindow);
            }
        }

        /// <summary>
        /// Its layer is the only thing the menu actions read from it, and they write it into the
        /// log.
        /// </summary>
        private class Sign : IDescriptible
        {
            private int m_layer;

            public Sign(int a_layer)
            {
                m_layer = a_layer;
            }

            public int GetLayer()
            {
                return m_layer;
            }
        }

        /// <summary>
        /// Flattens in the order LayerObjectsList yields its entries, so the assertions check order
        /// as well as membership.
        /// </summary>
        private static Drawable[] Objects(LevelBase a_level)
        {
            return a_level.LayerObjectsList.SelectMany(item => item.ValueList).ToArray();
        }

        [Fact]
        public void DynamicLevelUpdateLoadsAndUnloadsTheRequestedBanks()
        {
            LevelBankManager manager = new LevelBankManager(null);
            DynamicLevel level = new DynamicLevel(Content, "textures/level", "textures/levelCollision",
                Hero(Gravity(0, 0)), 0, 0, 0, 0, false, manager);
            // The manager is built without a level and only gets one here, since the level itself
            // needs the manager.
            manager.CurrentLevel = level;
            Drawable own = new Drawable(Content, "textures/hero") { Layer = 1 };
            Drawable far = new Drawable(Content, "textures/hero") { Layer = 2 };
            // A bouncing updater with speed (1, 0) from the origin, so one update gives x 1.
            Movable rolling = Put(new Movable(Content, "textures/hero"), new BouncingPositionUpdater(Vector2.Zero, new Vector2(1, 0)));
            level.LayerObjectsList.Add(own);
            LevelBank bank = new LevelBank(manager);
            bank.LayerObjectsList.Add(far);
            bank.LayerObjectsList.Add(rolling);

            // The same bank is requested twice, yet its objects are added only once, and nothing
            // is added before the level's next Update.
            manager.RequestLoad(bank);
            manager.RequestLoad(bank);
            Assert.Equal(new[] { own }, Objects(level));
            level.Update(Frame(16));
            // After the update, the bank's two objects sit among the level's own, in the order
            // rolling, own, far.
            Assert.Equal(new Drawable[] { rolling, own, far }, Objects(level));
            // Loaded before the level's objects are updated, so it moves in that same frame.
            Assert.Equal(1, rolling.WorldPosition.X);

            // Unloading is also deferred to the next Update, which removes both bank objects and
            // keeps the level's own.
            manager.RequestUnload(bank);
            level.Update(Frame(16));
            Assert.Equal(new[] { own }, Objects(level));
        }

        [Fact]
        public void LevelBaseHandleCollisionFindsPlatformsInItsGridOrItsLayers()
        {
            Texture2D tex = Box(32, 8, Color.White);

            // Runs once with cells of size 10 and once with cell size 0.
            foreach (int cellSize in new[] { 10, 0 })
            {
                GravityPositionUpdater updater = Gravity(200, 300);
                HeroBase hero = Hero(updater);
                LevelBase level = new LevelBase(Content, "textures/level", "textures/levelCollision", hero,
                    cellSize, cellSize, 0, 0, false);
                level.CollisionUpdater = new RefinedCollisionUpdater(level, hero, true);
                // With a grid, the platform is found through its cells; without one, in the layers.
                Platform platform = new Platform(Content, tex, tex, Data(tex), level.GlobalClusterSet, hero);
                // The platform at (192, 316) has the hero at (200, 300) 16 above it and 8 in from
                // its left, as in the actor tests.
                platform.LocalPosition = new Vector2(192, 316);
                if (cellSize == 0)
                {
                    level.LayerObjectsList.Add(platform);
                }

                level.HandleCollision(hero, null);
                Assert.Same(platform, hero.Parent);
                // Standing on the platform makes the hero its child and switches gravity off in
                // the hero's updater.
                Assert.False(updater.HandleGravity);

                // Hiding the platform is enough for the next HandleCollision to drop the parent
                // and turn gravity back on.
                platform.Visible = false;
                level.HandleCollision(hero, null);
                Assert.Null(hero.Parent);
                Assert.True(updater.HandleGravity);
            }
        }

        [Fact]
        public void LevelBaseDrawsTheHeroBetweenTheLayers()
        {
            LogHero hero = Put(new LogHero(Content), Gravity(100, 100));
            // The hero is on layer 2, with one drawable each on layers 3, 2 and 1, added front to
            // back, so the back-to-front order seen cannot come from insertion order.
            hero.Layer = 2;
            LevelBase level = new LevelBase(Content, "textures/level", "textures/levelCollision", hero, 0, 0, 0, 0, false);
            LogDrawable front = new LogDrawable(Content, hero.Log, 3);
            LogDrawable same = new LogDrawable(Content, hero.Log, 2);
            LogDrawable back = new LogDrawable(Content, hero.Log, 1);
            level.LayerObjectsList.Add(front);
            level.LayerObjectsList.Add(same);
            level.LayerObjectsList.Add(back);

            // Both draws share one Begin/End pair; only the log is compared, not what reaches the
            // screen.
            using (SpriteBatch spriteBatch = new SpriteBatch(m_fixture.Game.GraphicsDevice))
            {
                spriteBatch.Begin();
                level.Draw(spriteBatch, new DisplayWindow());
                // Above every layer, the hero is drawn last.
                hero.Layer = 4;
                level.Draw(spriteBatch, new DisplayWindow());
                spriteBatch.End();
            }

            // First pass: layer 1, layer 2, then the hero after its same-layer object and before
            // layer 3; in the second pass, with the hero on layer 4, it comes after everything.
            Assert.Equal(new object[] { back, same, hero, front, back, same, front, hero }, hero.Log);
        }

        [Fact]
        public void ClusterSetPooledStructFindsLockedObjectsThroughTheMemoryPool()
        {
            Texture2D tex = Box(16, 16, Color.White);
            ClusterSetPooledStruct clusterSet = new ClusterSetPooledStruct(60, 60, 4, 4);
            MemoryPool pool = new MemoryPool();
            clusterSet.Pool = pool;
            // Two in cell (2,1), one in cell (0,0), one past the right edge of the 4 x 4 grid.
            Vector2[] positions = { new Vector2(130, 70), new Vector2(130, 70), new Vector2(10, 10), new Vector2(250, 70) };
            Clusterizable[] objects = new Clusterizable[positions.Length];

            for (int index = 0; index < objects.Length; ++index)
            {
                objects[index] = new Clusterizable(Content, tex, tex, clusterSet);
                objects[index].Visible = false;
                objects[index].LocalPosition = positions[index];
            }

            // The returned index names this group of four in the Lock calls.
            int poolIndex = pool.AddPool(objects);
            Point cell = new Point(2, 1);
            // One Lock per object, four in all; a fifth returns null, so the pool holds exactly
            // the objects given.
            foreach (Clusterizable clusterizable in objects)
            {
                pool.Lock(poolIndex);
            }
            Assert.Null(pool.Lock(poolIndex));
            // Locked objects appear in their cell in the order they were locked, indexed from 0;
            // an empty cell and a cell outside the grid both give null.
            Assert.Same(objects[0], clusterSet.GetClusterizables(cell, 0));
            Assert.Same(objects[1], clusterSet.GetClusterizables(cell, 1));
            Assert.Same(objects[2], clusterSet.GetClusterizables(Point.Zero, 0));
            Assert.Null(clusterSet.GetClusterizables(new Point(0, 2), 0));
            Assert.Null(clusterSet.GetClusterizables(new Point(0, -1), 0));

            // Unlocking removes objects[0] from its cell without moving objects[1] down to index
            // 0; locking again hands back the same object and puts it back at index 0.
            objects[0].Unlock();
            Assert.Null(clusterSet.GetClusterizables(cell, 0));
            Assert.Same(objects[0], pool.Lock(poolIndex));
            Assert.Same(objects[0], clusterSet.GetClusterizables(cell, 0));
        }

        [Fact]
        public void DynamicMenuManagerKeepsTheNearerMenuAndRunsItsKeyActions()
        {
            DynamicMenuManager manager = new DynamicMenuManager(m_fixture.Game.GraphicsDevice, m_fixture.ScreenManager, Content);
            HeroBase hero = Hero(Gravity(0, 0));
            List<string> log = new List<string>();
            // Builds an action that checks the player and hero it is given and logs the
            // describable's layer followed by the button letter, such as "5Y".
            MenuAction Note(string a_button)
            {
                return (player, descriptible, menuHero) =>
                {
                    Assert.Equal(PlayerIndex.One, player);
                    Assert.Same(hero, menuHero);
                    log.Add(descriptible.GetLayer() + a_button);
                };
            }
            DynamicMenu Menu()
            {
                // Each menu gets the labels y, x, b, a and the actions for Y, X, B and A, in that
                // order.
                return new DynamicMenu(manager, "y", "x", "b", "a", Note("Y"), Note("X"), Note("B"), Note("A"));
            }
            bool Press(params Keys[] a_keys)
            {
                // As the game's screens, with no controlling player: the keyboard is player one.
                return manager.HandleInput(null, new InputState { CurrentKeyboardState = new KeyboardState(a_keys) });
            }
            Sign far = new Sign(1);

            // The layer-1 sign is added both before and after the layer-5 one, yet only layer-5
            // actions run, so neither the first nor the last menu added wins.
            manager.EnterFrame();
            manager.AddMenu(Menu(), far, hero);
            manager.AddMenu(Menu(), new Sign(5), hero);
            manager.AddMenu(Menu(), far, hero);

            // Presses run in turn: M, Enter, Delete and Space run Y, X, B and A; M with Space
            // together runs only Y; Left matches nothing and returns false.
            bool[] handled = { Press(Keys.M), Press(Keys.Enter), Press(Keys.Delete), Press(Keys.Space),
                Press(Keys.M, Keys.Space), Press(Keys.Left) };
            manager.EnterFrame();
            // Append's argument is evaluated here, after the second EnterFrame, so the seventh
            // press meets no menu: it returns false and logs nothing.
            Assert.Equal(new[] { true, true, true, true, true, false, false }, handled.Append(Press(Keys.M)));
            Assert.Equal("5Y 5X 5B 5A 5Y", string.Join(" ", log));
        }
    }
}
