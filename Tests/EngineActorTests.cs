/*
 * Tests actors of the platform engine against one shared game in the "Game" collection, whose
 * fixture supplies the graphics device and content. EngineTestBase makes single-colour textures
 * and reads their pixels back, builds GameTime frames, and places movables where their position
 * updater says. Each test then drives actors directly through Collide and Update and checks the
 * results through parents, positions, pixel arrays, logs and counters. LogHero records what
 * reaches it, so the order of hits and draws can be checked; EngineLevelTests also logs other
 * drawables into the same list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;
using PlatformBaseDataTypes;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The engine tests' content, flat boxes, frames, and movables placed by their updaters.
    /// </summary>
    public abstract class EngineTestBase
    {
        /// <summary>
        /// The shared game: every helper that makes a texture or loads content goes through it, so
        /// each derived class must pass it on from its constructor.
        /// </summary>
        protected GameFixture m_fixture;

        protected EngineTestBase(GameFixture a_fixture)
        {
            m_fixture = a_fixture;
        }

        protected ContentManager Content
        {
            get { return m_fixture.Content; }
        }

        /// <summary>
        /// Every pixel gets the same colour, so the array has width times height entries; a 32 x 8
        /// box needs 256.
        /// </summary>
        protected Texture2D Box(int a_width, int a_height, Color a_color)
        {
            Texture2D tex = new Texture2D(m_fixture.Game.GraphicsDevice, a_width, a_height);
            tex.SetData(Enumerable.Repeat(a_color, a_width * a_height).ToArray());
            return tex;
        }

        /// <summary>
        /// Pixels come back row by row, so column x of row y is at y * width + x; the pixel checks
        /// below rely on this, e.g. 7 * 32 + 31 for the last pixel of row 7 of a 32-wide box.
        /// </summary>
        protected static Color[] Data(Texture2D a_tex)
        {
            Color[] data = new Color[a_tex.Width * a_tex.Height];
            a_tex.GetData(data);
            return data;
        }

        /// <summary>
        /// GameTime takes the total time first and the elapsed time second, so the arguments are
        /// swapped here and most tests pass only the frame length; the total defaults to 0 unless a
        /// test gives it.
        /// </summary>
        protected static GameTime Frame(int a_elapsedMs, int a_totalMs = 0)
        {
            return new GameTime(TimeSpan.FromMilliseconds(a_totalMs), TimeSpan.FromMilliseconds(a_elapsedMs));
        }

        /// <summary>
        /// Every gravity hero here starts at rest with the same tuning; only the start point
        /// differs.
        /// </summary>
        protected static GravityPositionUpdater Gravity(float a_x, float a_y)
        {
            return new GravityPositionUpdater(new Vector2(a_x, a_y), Vector2.Zero, 1.0f, CollisionStruct.DefaultGravity, 1.0f, 10.0f, 10.0f);
        }

        /// <summary>
        /// Like Gravity, but with a climbing updater and a given starting speed.
        /// </summary>
        protected static GravityClimbPositionUpdater Climb(float a_x, float a_y, Vector2 a_speed)
        {
            return new GravityClimbPositionUpdater(new Vector2(a_x, a_y), a_speed, 1.0f, CollisionStruct.DefaultGravity, 1.0f, 10.0f, 10.0f);
        }

        /// <summary>
        /// The updater is assigned first and its position is then copied to LocalPosition, so the
        /// movable starts where the updater is before any Update. Returning T rather than Movable
        /// keeps members such as LogHero.Log reachable.
        /// </summary>
        protected static T Put<T>(T a_movable, IPositionUpdater a_updater) where T : Movable
        {
            a_movable.PositionUpdater = a_updater;
            a_movable.LocalPosition = a_updater.GetPosition();
            return a_movable;
        }

        protected HeroBase Hero(IPositionUpdater a_updater)
        {
            return Put(new HeroBase(Content, "textures/hero", "textures/hero"), a_updater);
        }

        /// <summary>
        /// A hero that logs the hits it takes and its drawing.
        /// </summary>
        protected class LogHero : HeroBase
        {
            /// <summary>
            /// Events in the order they happen; EngineLevelTests hands this list to other
            /// drawables, so one sequence shows where the hero falls among them.
            /// </summary>
            public List<object> Log = new List<object>();

            public LogHero(ContentManager a_content) : base(a_content, "textures/hero", "textures/hero")
            {
            }

            /// <summary>
            /// Records the collidable instead of running the base handling, and returns true.
            /// </summary>
            public override bool HandleHit(Collidable a_collidable)
            {
                Log.Add(a_collidable);
                return true;
            }

            public override void Draw(SpriteBatch spriteBatch, DisplayWindow a_displayWindow)
            {
                // Logged before drawing, so the entry marks when the level asked for this draw.
                Log.Add(this);
                base.Draw(spriteBatch, a_displayWindow);
            }
        }
    }

    /// <summary>
    /// Classes in one xUnit collection share its fixture and do not run in parallel with each
    /// other.
    /// </summary>
    [Collection("Game")]
    public class EngineActorTests : EngineTestBase
    {
        public EngineActorTests(GameFixture a_fixture) : base(a_fixture)
        {
        }

        [Fact]
        public void PlatformCarriesTheHeroStandingOnIt()
        {
            Texture2D tex = Box(32, 8, Color.White);
            // The hero starts 16 above and 8 to the right of the platform's top-left corner at
            // (92, 100).
            HeroBase hero = Hero(Gravity(100, 84));
            Platform platform = Put(new Platform(Content, tex, tex, Data(tex), null, hero),
                new LinearPositionUpdater(new Vector2(92, 100), 60.0f, new Vector2(92, 100), new Vector2(292, 100), true));

            // Each frame checks contact first, then updates the hero and then the platform; 30
            // frames of 16 ms make 480 ms.
            for (int frame = 0; frame < 30; ++frame)
            {
                platform.Collide(hero);
                hero.Update(Frame(16));
                platform.Update(Frame(16));
            }

            Assert.Same(platform, hero.Parent);
            // More than 18 to the right of its start shows the platform moved toward its second
            // limit at x 292.
            Assert.True(platform.WorldPosition.X > 110);
            // The hero keeps its 8-unit offset from the platform, so it moved by exactly the
            // platform's distance.
            Assert.Equal(100 + platform.WorldPosition.X - 92, hero.WorldPosition.X);
            Assert.InRange(platform.WorldPosition.Y - hero.WorldPosition.Y, 16, 17);

            // Equal limits make a still platform, and a clockwise orbit goes from the right of its
            // pivot down the screen.
            LinearPositionUpdater still = new LinearPositionUpdater(new Vector2(92, 100), 60.0f, new Vector2(92, 100), new Vector2(92, 100), true);
            still.Update(Frame(16));
            Assert.Equal(new Vector2(92, 100), still.GetPosition());
            CircularPositionUpdater orbit = new CircularPositionUpdater(Vector2.Zero, Math.PI, 10, ECircularPlatformType.Clockwise);
            orbit.Update(Frame(100));
            // The position is passed as the failure message, so a wrong quadrant shows where the
            // orbit ended up.
            Assert.True(orbit.PositionX > 0 && orbit.PositionY > 0, orbit.Position.ToString());
        }

        [Fact]
        public void ObstacleBluePixelReachesTheHeroHandleHit()
        {
            // A blue 16 x 16 obstacle placed 16 to the right of the hero's position.
            Texture2D tex = Box(16, 16, Color.Blue);
            LogHero hero = Put(new LogHero(Content), Gravity(100, 100));
            Obstacle obstacle = new Obstacle(Content, tex, tex, Data(tex), null, hero);
            obstacle.LocalPosition = new Vector2(116, 100);
            // The collision must report a hit, and the obstacle itself must have been passed to
            // the hero's HandleHit.
            Assert.True(obstacle.Collide(hero).Hit);
            Assert.Contains(obstacle, hero.Log);
        }

        [Fact]
        public void ContactTriggersFireOnlyFromAboveOrForAHero()
        {
            Texture2D tex = Box(32, 32, Color.White);
            // The hero at (108, 84) is 16 above the actor at (100, 100); the plain box sits on the
            // same spot.
            HeroBase hero = Hero(Gravity(108, 84));
            Collider box = new Collider(Content, tex, tex, Data(tex), "");
            box.LocalPosition = new Vector2(108, 84);
            RefinedCollisionActor actor = new RefinedCollisionActor(Content, tex, tex, Data(tex), null, hero, false);
            actor.LocalPosition = new Vector2(100, 100);
            List<string> fired = new List<string>();

            // From above, the down trigger fires.
            actor.CurrentContactTrigger = new DownContactTrigger(() => true, () => fired.Add("down"));
            actor.Collide(hero);
            // Moved to the actor's left side at (84, 108), the same trigger does not fire again.
            hero.LocalPosition = new Vector2(84, 108);
            actor.Collide(hero);
            actor.CurrentContactTrigger = new HeroContactTrigger(() => true, () => fired.Add("hero"));
            // The plain collider on the hero's first spot does not fire the hero trigger, while
            // the hero does, so the log ends with one entry each.
            actor.Collide(box);
            actor.Collide(hero);
            Assert.Equal(new[] { "down", "hero" }, fired);
        }

        [Fact]
        public void CreeperLetsAClimbingHeroCatchOnFromItsSide()
        {
            // The side climber starts left of the wall at x 116 moving right and down; the other
            // starts at rest 16 above the wall's top at y 0.
            GravityClimbPositionUpdater side = Climb(100, 0, new Vector2(3, 2));
            GravityClimbPositionUpdater top = Climb(200, -16, Vector2.Zero);
            HeroBase sideHero = Hero(side);
            HeroBase topHero = Hero(top);
            // The white floor of levelCollision starts at its row 640: so placed, the creeper's
            // wall starts at x 116 and y 0.
            Creeper creeper = new Creeper(Content, "textures/levelCollision", "textures/levelCollision", null, sideHero);
            creeper.LocalPosition = new Vector2(116, -640);

            creeper.Collide(sideHero);
            creeper.Collide(topHero);

            Assert.True(side.IsCatching);
            Assert.Equal(Vector2.Zero, side.Speed);
            Assert.False(top.IsCatching);
        }

        [Fact]
        public void TowerSpringsLeapfrogAndTheBulletResetsThem()
        {
            Texture2D tex = Box(32, 8, Color.White);
            HeroBase hero = Hero(Gravity(158, 384));
            // Both springs launch with (0, -10), the vertical speed the hero is later found with.
            TowerSpring first = new TowerSpring(Content, tex, tex, Data(tex), null, hero, new Vector2(0, -10));
            TowerSpring second = new TowerSpring(Content, tex, tex, Data(tex), null, hero, new Vector2(0, -10));
            TowerBullet bullet = new TowerBullet(Content, "textures/hero", "textures/hero", null, hero);
            TowerManager tower = new TowerManager(Content, null, hero, new Rectangle(100, 100, 300, 600), 100, 10.0f,
                first, second, bullet, 0.0f, false);
            // The manager takes the springs and the bullet in its constructor, so their
            // back-references can only be set once it exists.
            first.m_towerManager = tower;
            second.m_towerManager = tower;
            bullet.m_towerManager = tower;

            // The second spring starts at (50, 300) in the tower: landing on it launches the hero,
            // and the first spring goes two heights above it.
            second.Collide(hero);
            // The hero at (158, 384) is 16 above the second spring's world top-left at (150, 400):
            // tower left 100 + 50, tower top 100 + 300.
            Assert.Equal(-10.0f, ((GravityPositionUpdater)hero.PositionUpdater).SpeedY);
            Assert.Equal(new Vector2(200, 100), first.LocalPosition);

            hero.Parent = null;
            hero.LocalPosition = new Vector2(bullet.WorldPosition.X, bullet.WorldPosition.Y - 8);
            bullet.Collide(hero);
            // Hitting the bullet moves the first spring from local (200, 100) to (200, 500), 400
            // lower.
            Assert.Equal(new Vector2(200, 500), first.LocalPosition);

            // A collider whose updater refuses down collisions lands on a spring without effect.
            Collider mover = Put(new Collider(Content, tex, tex, Data(tex), ""),
                new LinearPositionUpdater(new Vector2(158, 393), 0.0f, new Vector2(158, 393), new Vector2(159, 393), true));
            // The mover's 8 rows run from 393 to 400 and meet the spring's top row at 400; with
            // speed 0 it stays put, and the first spring keeps its place.
            second.Collide(mover);
            Assert.Equal(new Vector2(200, 500), first.LocalPosition);
        }

        /// <summary>
        /// Counts explosions instead of spawning one, so the number of explosions can be checked.
        /// </summary>
        private class Bomb : ExplosiveCollider
        {
            public int Explosions;

            public Bomb(ContentManager a_content) : base(a_content, "textures/hero", "textures/hero", "")
            {
            }

            public override void SpawnExplosion()
            {
                ++Explosions;
            }
        }

        [Fact]
        public void ExplosiveColliderDamagesEachHitButExplodesOnce()
        {
            Texture2D tex = Box(32, 32, Color.Blue);
            Bomb bomb = new Bomb(Content);
            // The impact texture is set before ExtractImpactData, which is then called on this 32
            // x 32 fully transparent box.
            bomb.ImpactTex = Box(32, 32, Color.Transparent);
            bomb.ExtractImpactData();

            // Two fresh targets, at x 100 and x 200, each hit by the same bomb.
            for (int x = 100; x <= 200; x += 100)
            {
                RefinedCollisionActor target = new RefinedCollisionActor(Content, tex, tex, Data(tex), null, bomb, false);
                target.LocalPosition = new Vector2(x, 100);
                // Centred on the target's top, the bomb's impact blackens the target's top 8 rows.
                bomb.LocalPosition = new Vector2(x + 8, 84);
                target.Collide(bomb);
                // Index 7 * 32 + 31 = 255 is the last pixel of row 7, and 8 * 32 = 256 the first
                // of row 8, so the black stamp ends exactly at the row boundary.
                Assert.Equal(Color.Black, target.CollisionColorArray[7 * 32 + 31]);
                Assert.Equal(Color.Blue, target.CollisionColorArray[8 * 32]);
            }

            // A hit on the left side stamps that side only: nothing wraps to the row above's far end.
            RefinedCollisionActor side = new RefinedCollisionActor(Content, tex, tex, Data(tex), null, bomb, false);
            side.LocalPosition = new Vector2(300, 100);
            bomb.LocalPosition = new Vector2(292, 108);
            side.Collide(bomb);
            // Row 5 of the target: column 0 is stamped and column 31 stays blue.
            Assert.Equal(Color.Black, side.CollisionColorArray[5 * 32]);
            Assert.Equal(Color.Blue, side.CollisionColorArray[5 * 32 + 31]);

            // Three hits in all, yet SpawnExplosion ran once.
            Assert.Equal(1, bomb.Explosions);
        }

        [Fact]
        public void OutlineCollisionActorMeetsTheColliderOutline()
        {
            Texture2D tex = Box(16, 16, Color.White);
            // The collider is a 2 x 8 blue strip beside a 16 x 16 white actor.
            Texture2D blue = Box(2, 8, Color.Blue);
            Collider collider = new Collider(Content, blue, blue, Data(blue), "");
            OutlineCollisionActor actor = new OutlineCollisionActor(Content, tex, tex, null);
            actor.LocalPosition = new Vector2(50, 50);

            // The outline is the collider's top and bottom rows: the bottom one reaches y 50 here.
            collider.LocalPosition = new Vector2(50, 43);
            // At y 43 the strip's 8 rows cover 43 to 50 and meet the actor's top row at 50; at y
            // 42 they end at 49, one row short.
            CollisionStruct touching = actor.Collide(collider);
            collider.LocalPosition = new Vector2(50, 42);
            CollisionStruct apart = actor.Collide(collider);

            Assert.True(touching.Collide);
            // The result names the actor as the object met, and the collider's flag is still set
            // after the later, non-touching call.
            Assert.Same(actor, touching.Object);
            Assert.True(collider.IsColliding);
            Assert.False(apart.Collide);
        }
    }
}
