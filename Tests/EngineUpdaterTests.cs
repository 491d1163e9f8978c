/*
 * Tests position, texture and visibility updaters by stepping them with fixed frames and recording
 * what they produce. The cases cover which texture and visibility a drawable shows over time, the
 * pictures a climbing hero goes through, jet thrust, a vertical physics body with an impulse and a
 * roof, and an accelerating back-and-forth mover beside a bouncing one. The shown picture is
 * identified by comparing it to textures loaded by name, since ContentManager returns the same
 * cached instance for a name it has already loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;
using PlatformBaseDataTypes;
using Xunit;

namespace Tests
{
    [Collection("Game")]
    public class EngineUpdaterTests : EngineTestBase
    {
        public EngineUpdaterTests(GameFixture a_fixture) : base(a_fixture)
        {
        }

        [Fact]
        public void DrawableRunsItsVisibilityThenItsTextureOnlyWhileVisible()
        {
            Texture2D first = Content.Load<Texture2D>("textures/hero");
            Drawable drawable = new Drawable(Content, "textures/hero");
            drawable.TextureUpdater = new LinearTextureUpdater(Content, new[] { "textures/hero", "textures/level" }, 100, 2);
            drawable.VisibilityUpdater = new LinearVisibilityUpdater(true, 300, 200);
            List<string> seen = new List<string>();

            // Eight frames of 100 ms, with totals from 100 to 800.
            for (int time = 100; time <= 800; time += 100)
            {
                drawable.Update(Frame(100, time));
                seen.Add((drawable.Visible ? "V" : "-") + (drawable.PictureTex == first ? "1" : "2"));
            }

            // While visible, the two textures alternate each frame. While hidden, from 500 to 700,
            // the texture stays put. At 800 visibility returns and the texture advances in that
            // same frame, so visibility is updated before the texture.
            Assert.Equal("V2 V1 V2 V1 -1 -1 -1 V2", string.Join(" ", seen));
        }

        [Fact]
        public void SwitchTextureUpdaterShowsItsFirstTexture()
        {
            Drawable drawable = new Drawable(Content, "textures/hero");
            drawable.TextureUpdater = new SwitchTextureUpdater(Content,
                new SwitchTextureUpdaterParams(new[] { "textures/level", "textures/hero" }));
            // One update is enough to replace the drawable's own texture with the first name in
            // the list.
            drawable.Update(Frame(16));

            Assert.Same(Content.Load<Texture2D>("textures/level"), drawable.PictureTex);
        }

        [Fact]
        public void ClimberHangsClimbsAndJumpsOffWithItsPictures()
        {
            // Each label names the picture at the same index in names, in the order the texture
            // updater takes them.
            string[] labels = { "idle", "run1", "run2", "jump", "dive", "climb1", "climb2" };
            string[] names = { "textures/hero", "textures/level", "textures/levelCollision", "textures/menus/easy",
                "textures/menus/medium", "textures/menus/hardCore", "textures/backgrounds/menu" };
            Texture2D[] pictures = names.Select(name => Content.Load<Texture2D>(name)).ToArray();
            GravityClimbPositionUpdater climb = Climb(100, 100, Vector2.Zero);
            HeroBase hero = Hero(climb);
            hero.TextureUpdater = new GravityClimbTextureUpdater(hero, Content, names[0], names[1], names[2], names[3],
                names[4], names[5], names[6]);
            List<string> shown = new List<string>();
            // One 16 ms update, then the shown picture is mapped back to its label through its
            // index in pictures.
            Action step = () =>
            {
                hero.Update(Frame(16));
                shown.Add(labels[Array.IndexOf(pictures, hero.PictureTex)]);
            };

            // A stick held while catching on does not jump off, and hanging stops gravity.
            climb.HandleContact(hero, new CollisionStruct { Direction = ECollisionDirection.Right });
            hero.HandleEntry(1.0f, 0.0f, 16.0f);
            step();
            // Still at (100, 100) after the frame, showing climb2.
            Assert.Equal(new Point(100, 100), hero.WorldPosition);

            for (int move = 0; move < 3; ++move)
            {
                // Three entries on the second axis only, before a single step, which then shows
                // climb1.
                hero.HandleEntry(0.0f, 1.0f, 16.0f);
            }
            step();

            hero.HandleEntry(1.0f, 0.0f, 16.0f);
            step();
            Assert.False(climb.IsCatching);
            // Holding right again lets go: in one frame the hero moves from (100, 100) to (106,
            // 95) and shows jump.
            Assert.Equal(new Point(106, 95), hero.WorldPosition);

            // From here the speed is set by hand: falling shows dive, sideways motion without
            // gravity shows run1, and no speed shows idle.
            climb.Speed = new Vector2(0, 1);
            step();
            climb.HandleGravity = false;
            climb.Speed = new Vector2(1, 0);
            step();
            climb.Speed = Vector2.Zero;
            step();

            Assert.Equal("climb2 climb1 jump dive run1 idle", string.Join(" ", shown));
        }

        [Fact]
        public void GravityJetThrustsUpOnlyWhenAllowed()
        {
            GravityJetPositionUpdater jet = new GravityJetPositionUpdater(new Vector2(100, 100), Vector2.Zero, 2.0f,
                CollisionStruct.DefaultGravity, 1.0f, 10.0f, 10.0f);
            HeroBase hero = Hero(jet);

            // Without permission, the entry gives horizontal speed only: 1.5 in x and nothing in
            // y.
            hero.HandleEntry(1.0f, 1.0f, 0.5f);
            Assert.Equal(new Vector2(1.5f, 0.0f), jet.Speed);

            jet.IsJetPackAllowed = true;
            // Once allowed, a vertical-only entry and one 16 ms frame lift the hero one row, from
            // y 100 to 99.
            hero.HandleEntry(0.0f, 1.0f, 0.5f);
            hero.Update(Frame(16));
            Assert.Equal(new Point(101, 99), hero.WorldPosition);
        }

        [Fact]
        public void VPhysicsFallsRisesUnderTheRoofAndTheCyclicOneRestartsAtTheEnd()
        {
            LinearPositionUpdaterVPhysicsParams parameters = new LinearPositionUpdaterVPhysicsParams(new Vector2(0, 100), 100.0f,
                new Vector2(0, 100), new Vector2(250, 100), false, 1.0f, 1000.0f, -5000.0f, 0.0f, 0, 0, false, 80.0f);
            // Both bodies share one parameter set; only the plain one gets an impulse, at frame 3.
            LinearPositionUpdaterVPhysics physics = new LinearPositionUpdaterVPhysics(parameters);
            Movable plain = Put(new Movable(Content, "textures/hero"), physics);
            Movable cyclic = Put(new Movable(Content, "textures/hero"), new LinearPositionUpdaterVPhysicsCyclic(parameters));
            List<int> plainY = new List<int>();

            // 10 pixels a frame: the 26th frame passes the end at x 250.
            for (int frame = 1; frame <= 26; ++frame)
            {
                if (frame == 3)
                {
                    physics.SetApplyImpulse(1.0f);
                }

                plain.Update(Frame(100));
                cyclic.Update(Frame(100));
                plainY.Add(plain.WorldPosition.Y);
                // Apart from the first and last frames, the cyclic body is always below its start
                // line at y 100; on frame 26 it passes x 250 and restarts, as the check after the
                // loop confirms.
                Assert.True(frame == 1 || frame == 26 || cyclic.WorldPosition.Y > 100);
            }

            // The plain body first falls, then rises after the impulse, and its highest point is
            // exactly the roof at 80.
            Assert.True(plainY[1] > plainY[0]);
            Assert.True(plainY[2] < plainY[1]);
            Assert.Equal(80, plainY.Min());
            Assert.Equal(new Point(0, 100), cyclic.WorldPosition);

            // Pushed into the roof between two steps, the body rests at the roof on every read.
            LinearPositionUpdaterVPhysics roofed = new LinearPositionUpdaterVPhysics(parameters);
            // The loop stops once the body is at or above the roof, or after 50 frames of 20 ms;
            // the read after it must be exactly 80, never beyond.
            for (int frame = 0; frame < 50 && roofed.GetPosition().Y > 80.0f; ++frame)
            {
                roofed.SetApplyImpulse(1.0f);
                roofed.Update(Frame(20));
            }
            Assert.Equal(80.0f, roofed.GetPosition().Y);

            // An impulse asked for in a frame too short for a step is applied by the next step.
            LinearPositionUpdaterVPhysics quick = new LinearPositionUpdaterVPhysics(parameters);
            // Four frames of 5 ms in all, with the impulse asked for after the first.
            quick.Update(Frame(5));
            quick.SetApplyImpulse(1.0f);
            for (int frame = 0; frame < 3; ++frame)
            {
                quick.Update(Frame(5));
            }
            Assert.True(quick.GetPosition().Y < 100.0f);
        }

        [Fact]
        public void AccelSpeedsUpBouncingBouncesAndNoRepulseIsNotPushed()
        {
            // The floor is 64 x 8 at (80, 100); each 16 x 16 collider starting at y 84 ends at row
            // 99, just above the floor's top row.
            Texture2D floorTex = Box(64, 8, Color.White);
            Texture2D tex = Box(16, 16, Color.White);
            AccelLinearPositionUpdater accel = new AccelLinearPositionUpdater(new LinearPositionUpdaterParams(new Vector2(80, 84), 100.0f,
                new Vector2(80, 84), new Vector2(120, 84), true), true);
            Collider ball = Put(new Collider(Content, tex, tex, Data(tex), ""),
                new BouncingPositionUpdater(new Vector2(100, 84), new Vector2(2, 3)));
            Collider slider = Put(new Collider(Content, tex, tex, Data(tex), ""), accel);
            // The floor is built for the ball, with true as its last argument, and also meets the
            // slider.
            RefinedCollisionActor floor = new RefinedCollisionActor(Content, floorTex, floorTex, Data(floorTex), null, ball, true);
            floor.LocalPosition = new Vector2(80, 100);

            floor.Collide(ball);
            floor.Collide(slider);
            // After the floor contact, one 100 ms update takes the ball from (100, 84) to (102,
            // 80): still 2 to the right, but now upward.
            ball.Update(Frame(100));
            Assert.Equal(new Point(102, 80), ball.WorldPosition);
            Assert.Equal(new Point(80, 84), slider.WorldPosition);
            // The floor neither moves the slider nor marks it as colliding.
            Assert.False(slider.IsColliding);

            // 3% faster each update, it passes each end at the fourth, and turns back at its first speed.
            for (int frame = 0; frame < 4; ++frame)
            {
                slider.Update(Frame(100));
            }
            // Three steps of about 10 to 11 fall short of the 40 from x 80 to 120; the fourth
            // passes it, and the slider ends at 120 with its speed reversed, at magnitude 103 to
            // three decimal places.
            Assert.Equal(120, slider.WorldPosition.X);
            Assert.Equal(-103.0f, accel.Speed, 3);
            for (int frame = 0; frame < 4; ++frame)
            {
                slider.Update(Frame(100));
            }
            // Four more steps bring it back to 80, with the speed positive again.
            Assert.Equal(80, slider.WorldPosition.X);
            Assert.Equal(103.0f, accel.Speed, 3);
        }
    }
}
