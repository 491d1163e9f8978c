/*
 * Builds one playable level in the constructor and then runs it each frame. The constructor loads
 * the backgrounds and creates a 10 by 12 cluster grid. It gives the hero a checkpoint manager, hit
 * and death effects and a ghost. It then creates the checkpoints, platforms, spikes, spinners,
 * chasers, springs and ladders, picking many speeds, counts and extra hazards by difficulty
 * through ChooseFrom, and puts each object into one of five depth lists. Update advances the base
 * and then each list from farest to front-end, while Draw and DrawNearest paint those lists and
 * the two backgrounds back to front. HandleCollision tests the hero against the level and against
 * the clusterizables in nearby grid cells, merging their parenting and gravity flags into the
 * hero's GravityPositionUpdater, while HandleContact, HandleAPressed and
 * ExtractTextureCollisionData handle contacts from above, jumping and copying the collision
 * texture's texels.
 */
using System;
using System.Collections.Generic;
using Base;
using PlatformanceBase;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;
using PlatformBaseDataTypes;

namespace CastlePain
{
    /// <summary>
    /// The collidable level of the game.
    /// The level owns the hero's checkpoints and all the dynamic objects,
    /// which it updates and draws in depth layers.
    /// </summary>
    public class Level : Collidable, IUpdatable, IInputHandler
    {
        /// <summary>
        /// Backs the backgroundTex property; within this class it is read and written only through
        /// that property.
        /// </summary>
        Texture2D m_Texture;
        /// <summary>
        /// Backs collisionTex. ExtractTextureCollisionData reads its Width, Height and texels, so
        /// it has to be assigned before that method runs or the size read throws.
        /// </summary>
        Texture2D m_CollisionTexture;
        /// <summary>
        /// Set to white by the constructor and exposed read-write through CollisionColor.
        /// </summary>
        Color m_CollisionColor;
        /// <summary>
        /// Null until ExtractTextureCollisionData fills it with one Color per texel of the
        /// collision texture; each call of that method replaces the array with a new one.
        /// </summary>
        Color[] m_CollisionTextureData;

        /// <summary>
        /// The grid handed to the platforms, obstacles, chasers and other collidable objects built
        /// in the constructor. HandleCollision reaches it through GlobalClusterSet to find the
        /// objects lying in the cells around the hero.
        /// </summary>
        ClusterSet m_GlobalClusterSet;

        /// <summary>
        /// Front-end layer, updated last by Update and drawn last by DrawNearest, after the nearest
        /// background. The constructor puts only the start arrow here.
        /// </summary>
        List<Drawable> m_FrontEndDynamicObjects;
        /// <summary>
        /// Drawn by DrawNearest on top of the nearest objects. The constructor loads one of three
        /// textures into it depending on difficulty.
        /// </summary>
        Drawable m_NearestBackground;
        /// <summary>
        /// Drawn by Draw between the farest and the far objects. The same texture is loaded for
        /// every difficulty.
        /// </summary>
        Drawable m_NearBackground;
        /// <summary>
        /// Nearest objects, drawn by DrawNearest before the nearest background. The constructor
        /// fills it with five hidden checkpoints, the hit and death effects, the ghost, two
        /// platforms and, on medium and hard, a drawbridge.
        /// </summary>
        List<Drawable> m_NearestDynamicObjects;
        /// <summary>
        /// Near objects, updated third and drawn last in Draw. Most checkpoints and moving objects
        /// go here.
        /// </summary>
        List<Drawable> m_NearDynamicObjects;
        /// <summary>
        /// Far objects. The only entry the constructor adds is obstacleD2 on hard, so on easy and
        /// medium this list stays empty.
        /// </summary>
        List<Drawable> m_FarDynamicObjects;
        /// <summary>
        /// Farest objects, updated first and drawn right after the base picture. Spikes, moving
        /// walls, spinners, rain columns and the exit door go here.
        /// </summary>
        List<Drawable> m_FarestDynamicObjects;

        /// <summary>
        /// The hero passed in. The constructor gives it the checkpoint manager, the hit and death
        /// effects and the ghost, reads its JumpSpeed for ladders and springs, and hands it to
        /// objects through CurrentHero.
        /// </summary>
        Hero m_Hero;

        /// <summary>
        /// Difficulty fixed at construction. Both ChooseFrom overloads and the difficulty branches
        /// in the constructor read it.
        /// </summary>
        EGamerLevel m_GamerLevel;

        /// <summary>
        /// The base constructor runs first with the picture and collision names; PictureTex, read
        /// below to size the grid, is used only after it. The body is one long sequence in which
        /// several steps depend on earlier ones: the hero and difficulty fields, then the lists and
        /// grid, then the checkpoints and manager, then the hazards, and finally the start arrow
        /// and the late additions to the nearest list.
        /// </summary>
        public Level(ContentManager content, string pictureName, string collisionName, Hero a_hero, EGamerLevel a_gamerLevel)
            : base(content, pictureName, collisionName)
        {
            // Stored first, because CurrentHero returns this field and the objects built below
            // receive CurrentHero when they are created.
            m_Hero = a_hero;

            // Must be set before the first ChooseFrom call, since both overloads read this field
            // rather than the constructor parameter.
            m_GamerLevel = a_gamerLevel;

            // White is the starting value; CollisionColor can replace it afterwards.
            m_CollisionColor = Color.White;

            // The near background does not depend on difficulty, unlike the nearest one chosen
            // just below.
            m_NearBackground = new Drawable(content, StringTable.Get(60175417));

            // Only the three known difficulties set the nearest background. Any other value leaves
            // it null, and DrawNearest would then throw.
            if (a_gamerLevel == EGamerLevel.Easy)
            {
                m_NearestBackground = new Drawable(content, StringTable.Get(60174506));
            }
            else if (a_gamerLevel == EGamerLevel.Medium)
            {
                m_NearestBackground = new Drawable(content, StringTable.Get(60174708));
            }
            else if (a_gamerLevel == EGamerLevel.HardCore)
            {
                m_NearestBackground = new Drawable(content, StringTable.Get(60174599));
            }

            // All five layer lists are created empty before the first Add below, so every Add in
            // the constructor finds a list in place.
            m_FarestDynamicObjects = new List<Drawable>();
            m_FarDynamicObjects = new List<Drawable>();
            m_NearDynamicObjects = new List<Drawable>();
            m_NearestDynamicObjects = new List<Drawable>();
            m_FrontEndDynamicObjects = new List<Drawable>();

            // The cluster grid is 10 columns by 12 rows, with cell sizes taken from the picture
            // size by integer division. For example, a 1200x720 picture gives 120x60 cells and a
            // 1205-wide one still gives 120. It must exist before any object below is built,
            // because they all register with this same set.
            m_GlobalClusterSet = new ClusterSetObject(10, 12, (uint)(PictureTex.Width / 10), (uint)(PictureTex.Height / 12));

            // The manager's first string is also the first string passed to each CheckPoint below.
            CheckPointManager checkPointManager = new CheckPointManager(content, StringTable.Get(60175571), StringTable.Get(60175512));
            // The manager is handed to the hero before any checkpoint is created, and every
            // checkpoint and the ghost fire receive this same instance.
            m_Hero.CurrentCheckPointManager = checkPointManager;

            // Twelve animation entries built from three distinct names in a repeating order; the
            // updater below is given the array length, 12, as its count.
            string[] checkpointMovEn_ArrowUp = new string[]{StringTable.Get(60175524), StringTable.Get(60175730), StringTable.Get(60175672), StringTable.Get(60175730), StringTable.Get(60175672), StringTable.Get(60175524), StringTable.Get(60175730), StringTable.Get(60175524), StringTable.Get(60175730), StringTable.Get(60175672), StringTable.Get(60175524), StringTable.Get(60175672)};
            // One updater instance is shared by all 56 checkpoints, so any change to it affects
            // every checkpoint at once.
            LinearTextureUpdater checkpointMovEn_ArrowUpLTU = new LinearTextureUpdater(content, checkpointMovEn_ArrowUp, 100, (uint)checkpointMovEn_ArrowUp.Length);

            // All checkpoints are built with identical arguments and share the grid, hero, manager
            // and animation updater. They differ only in position, layer, visibility and an
            // optional Completion value set afterwards.
            CheckPoint checkpoint1 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            // This is the checkpoint later made current, so the start arrow is positioned from
            // these coordinates.
            checkpoint1.LocalPosition = new Vector2(140, 623);
            m_NearDynamicObjects.Add(checkpoint1);

            CheckPoint checkpoint2 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint2.LocalPosition = new Vector2(370, 623);
            m_NearDynamicObjects.Add(checkpoint2);

            CheckPoint checkpoint3 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint3.LocalPosition = new Vector2(167, 582);
            m_NearDynamicObjects.Add(checkpoint3);

            CheckPoint checkpoint4 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint4.LocalPosition = new Vector2(312, 517);
            m_NearDynamicObjects.Add(checkpoint4);

            // Checkpoints given this flag start hidden but are still added to a layer and updated
            // every frame. Checkpoint36 is set visible explicitly instead.
            bool visibility = false;

            // Checkpoints 5, 6, 33, 55 and 56 go to the nearest list, so they are updated with it
            // and drawn in DrawNearest beneath the nearest background. All five are hidden.
            CheckPoint checkpoint5 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint5.LocalPosition = new Vector2(334, 415);
            checkpoint5.Visible = visibility;
            m_NearestDynamicObjects.Add(checkpoint5);

            CheckPoint checkpoint6 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint6.LocalPosition = new Vector2(335, 551);
            checkpoint6.Visible = visibility;
            m_NearestDynamicObjects.Add(checkpoint6);

            // Placed 10 to the right of the hidden checkpoint6 at the same height, but left
            // visible and put in the near list.
            CheckPoint checkpoint7 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint7.LocalPosition = new Vector2(345, 551);
            m_NearDynamicObjects.Add(checkpoint7);

            CheckPoint checkpoint8 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint8.LocalPosition = new Vector2(451, 589);
            // Nine checkpoints get a Completion value: 8, 10, 13, 14, 21, 22, 28, 34 and 44, each
            // with a different ECompletion member. The others keep whatever a new CheckPoint
            // starts with.
            checkpoint8.Completion = new CastlePainCompletionEnum(ECompletion.Volcano);
            m_NearDynamicObjects.Add(checkpoint8);

            CheckPoint checkpoint9 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint9.LocalPosition = new Vector2(695, 623);
            m_NearDynamicObjects.Add(checkpoint9);

            CheckPoint checkpoint10 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint10.Completion = new CastlePainCompletionEnum(ECompletion.Bats);
            checkpoint10.LocalPosition = new Vector2(960, 623);
            m_NearDynamicObjects.Add(checkpoint10);

            CheckPoint checkpoint11 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint11.LocalPosition = new Vector2(1120, 624);
            checkpoint11.Visible = visibility;
            m_NearDynamicObjects.Add(checkpoint11);

            CheckPoint checkpoint12 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint12.LocalPosition = new Vector2(1110, 554);
            checkpoint12.Visible = visibility;
            m_NearDynamicObjects.Add(checkpoint12);

            CheckPoint checkpoint13 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint13.Completion = new CastlePainCompletionEnum(ECompletion.Pusher);
            checkpoint13.LocalPosition = new Vector2(890, 535);
            m_NearDynamicObjects.Add(checkpoint13);

            CheckPoint checkpoint14 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint14.Completion = new CastlePainCompletionEnum(ECompletion.Foragor);
            checkpoint14.LocalPosition = new Vector2(710, 561);
            m_NearDynamicObjects.Add(checkpoint14);

            CheckPoint checkpoint15 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint15.LocalPosition = new Vector2(380, 514);
            m_NearDynamicObjects.Add(checkpoint15);

            CheckPoint checkpoint16 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint16.LocalPosition = new Vector2(370, 426);
            checkpoint16.Visible = visibility;
            m_NearDynamicObjects.Add(checkpoint16);

            CheckPoint checkpoint17 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint17.LocalPosition = new Vector2(300, 426);
            m_NearDynamicObjects.Add(checkpoint17);

            CheckPoint checkpoint18 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint18.LocalPosition = new Vector2(130, 426);
            checkpoint18.Visible = visibility;
            m_NearDynamicObjects.Add(checkpoint18);

            CheckPoint checkpoint19 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint19.LocalPosition = new Vector2(130, 310);
            checkpoint19.Visible = visibility;
            m_NearDynamicObjects.Add(checkpoint19);

            CheckPoint checkpoint20 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint20.LocalPosition = new Vector2(330, 308);
            checkpoint20.Visible = visibility;
            m_NearDynamicObjects.Add(checkpoint20);

            CheckPoint checkpoint21 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint21.Completion = new CastlePainCompletionEnum(ECompletion.Windmill);
            checkpoint21.LocalPosition = new Vector2(295, 268);
            m_NearDynamicObjects.Add(checkpoint21);

            CheckPoint checkpoint22 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint22.LocalPosition = new Vector2(145, 268);
            checkpoint22.Completion = new CastlePainCompletionEnum(ECompletion.Birds);
            m_NearDynamicObjects.Add(checkpoint22);

            CheckPoint checkpoint23 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint23.LocalPosition = new Vector2(140, 140);
            checkpoint23.Visible = visibility;
            m_NearDynamicObjects.Add(checkpoint23);

            CheckPoint checkpoint24 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint24.LocalPosition = new Vector2(350, 141);
            m_NearDynamicObjects.Add(checkpoint24);

            CheckPoint checkpoint25 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint25.LocalPosition = new Vector2(480, 141);
            m_NearDynamicObjects.Add(checkpoint25);

            CheckPoint checkpoint26 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint26.LocalPosition = new Vector2(500, 430);
            checkpoint26.Visible = visibility;
            m_NearDynamicObjects.Add(checkpoint26);

            CheckPoint checkpoint27 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint27.LocalPosition = new Vector2(715, 460);
            checkpoint27.Visible = visibility;
            m_NearDynamicObjects.Add(checkpoint27);

            CheckPoint checkpoint28 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint28.Completion = new CastlePainCompletionEnum(ECompletion.Pool);
            checkpoint28.LocalPosition = new Vector2(650, 319);
            m_NearDynamicObjects.Add(checkpoint28);

            CheckPoint checkpoint29 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint29.LocalPosition = new Vector2(550, 319);
            checkpoint29.Visible = visibility;
            m_NearDynamicObjects.Add(checkpoint29);

            CheckPoint checkpoint30 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint30.LocalPosition = new Vector2(525, 126);
            m_NearDynamicObjects.Add(checkpoint30);

            CheckPoint checkpoint31 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint31.LocalPosition = new Vector2(540, 78);
            checkpoint31.Visible = visibility;
            m_NearDynamicObjects.Add(checkpoint31);

            CheckPoint checkpoint32 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint32.LocalPosition = new Vector2(1112, 78);
            checkpoint32.Visible = visibility;
            m_NearDynamicObjects.Add(checkpoint32);

            CheckPoint checkpoint33 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint33.LocalPosition = new Vector2(1112, 500);
            checkpoint33.Visible = visibility;
            m_NearestDynamicObjects.Add(checkpoint33);

            CheckPoint checkpoint34 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint34.Completion = new CastlePainCompletionEnum(ECompletion.Trolley);
            checkpoint34.LocalPosition = new Vector2(1080, 495);
            m_NearDynamicObjects.Add(checkpoint34);

            CheckPoint checkpoint35 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint35.LocalPosition = new Vector2(830, 475);
            checkpoint35.Visible = visibility;
            m_NearDynamicObjects.Add(checkpoint35);

            CheckPoint checkpoint36 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint36.LocalPosition = new Vector2(855, 427);
            checkpoint36.Visible = true;
            m_NearDynamicObjects.Add(checkpoint36);

            CheckPoint checkpoint37 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint37.LocalPosition = new Vector2(1025, 425);
            checkpoint37.Visible = visibility;
            m_NearDynamicObjects.Add(checkpoint37);

            CheckPoint checkpoint38 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint38.LocalPosition = new Vector2(1070, 457);
            checkpoint38.Visible = visibility;
            m_NearDynamicObjects.Add(checkpoint38);

            CheckPoint checkpoint39 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint39.LocalPosition = new Vector2(1070, 370);
            checkpoint39.Visible = visibility;
            m_NearDynamicObjects.Add(checkpoint39);

            CheckPoint checkpoint40 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint40.LocalPosition = new Vector2(860, 370);
            m_NearDynamicObjects.Add(checkpoint40);

            CheckPoint checkpoint41 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint41.LocalPosition = new Vector2(790, 371);
            checkpoint41.Visible = visibility;
            m_NearDynamicObjects.Add(checkpoint41);

            CheckPoint checkpoint42 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint42.LocalPosition = new Vector2(778, 155);
            checkpoint42.Visible = visibility;
            m_NearDynamicObjects.Add(checkpoint42);

            CheckPoint checkpoint43 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint43.LocalPosition = new Vector2(758, 155);
            checkpoint43.Visible = visibility;
            m_NearDynamicObjects.Add(checkpoint43);

            CheckPoint checkpoint44 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint44.Completion = new CastlePainCompletionEnum(ECompletion.Chimney);
            checkpoint44.LocalPosition = new Vector2(739, 319);
            m_NearDynamicObjects.Add(checkpoint44);

            CheckPoint checkpoint45 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint45.LocalPosition = new Vector2(720, 245);
            checkpoint45.Visible = visibility;
            m_NearDynamicObjects.Add(checkpoint45);

            CheckPoint checkpoint46 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint46.LocalPosition = new Vector2(590, 245);
            checkpoint46.Visible = visibility;
            m_NearDynamicObjects.Add(checkpoint46);

            CheckPoint checkpoint47 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint47.LocalPosition = new Vector2(605, 185);
            checkpoint47.Visible = visibility;
            m_NearDynamicObjects.Add(checkpoint47);

            CheckPoint checkpoint48 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint48.LocalPosition = new Vector2(700, 185);
            checkpoint48.Visible = visibility;
            m_NearDynamicObjects.Add(checkpoint48);

            CheckPoint checkpoint49 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint49.LocalPosition = new Vector2(740, 140);
            checkpoint49.Visible = visibility;
            m_NearDynamicObjects.Add(checkpoint49);

            CheckPoint checkpoint50 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint50.LocalPosition = new Vector2(810, 137);
            m_NearDynamicObjects.Add(checkpoint50);

            CheckPoint checkpoint51 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint51.LocalPosition = new Vector2(1070, 140);
            checkpoint51.Visible = visibility;
            m_NearDynamicObjects.Add(checkpoint51);

            CheckPoint checkpoint52 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint52.LocalPosition = new Vector2(1070, 280);
            checkpoint52.Visible = visibility;
            m_NearDynamicObjects.Add(checkpoint52);

            CheckPoint checkpoint53 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint53.LocalPosition = new Vector2(1000, 306);
            m_NearDynamicObjects.Add(checkpoint53);

            CheckPoint checkpoint54 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint54.LocalPosition = new Vector2(830, 290);
            checkpoint54.Visible = visibility;
            m_NearDynamicObjects.Add(checkpoint54);

            CheckPoint checkpoint55 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint55.LocalPosition = new Vector2(830, 200);
            checkpoint55.Visible = visibility;
            m_NearestDynamicObjects.Add(checkpoint55);

            CheckPoint checkpoint56 = new CheckPoint(content, StringTable.Get(60175571), StringTable.Get(60175814), checkpointMovEn_ArrowUpLTU, m_GlobalClusterSet, CurrentHero, checkPointManager);
            checkpoint56.LocalPosition = new Vector2(1030, 200);
            checkpoint56.Visible = visibility;
            m_NearestDynamicObjects.Add(checkpoint56);

            // The starting checkpoint is set only after all checkpoints exist. The start arrow
            // below reads ActiveCheckPoint, so this call must stay before it.
            checkPointManager.SetCurrentCheckpoint(checkpoint1, m_Hero);

            // Thirteen animation names. The first one is also the effect Movable's starting
            // texture, and the updater is given the array length as its count.
            string[] heroHit = new string[]{StringTable.Get(60175761), StringTable.Get(60175789), StringTable.Get(60175945), StringTable.Get(60175973), StringTable.Get(60175873), StringTable.Get(60176093), StringTable.Get(60176121), StringTable.Get(60176021), StringTable.Get(60176049), StringTable.Get(60176205), StringTable.Get(60176233), StringTable.Get(60176133), StringTable.Get(60176161)};
            // The hit effect starts hidden and is added to the nearest layer, so it draws above
            // the near objects.
            Movable hitFx = new Movable(content, StringTable.Get(60175761));
            // Unlike the plain LinearTextureUpdater, this updater receives both the effect it
            // animates and the hero it belongs to.
            HeroHitFxTextureUpdater hitFxTextureUpdater = new HeroHitFxTextureUpdater(content, heroHit, 45, (uint)heroHit.Length, hitFx, m_Hero);
            hitFx.TextureUpdater = hitFxTextureUpdater;
            hitFx.Visible = false;
            m_NearestDynamicObjects.Add(hitFx);

            // The hero and the nearest list hold the same hitFx instance, so whatever the hero
            // does to it shows up in the layer that updates and draws it.
            m_Hero.CurrentHitFx = hitFx;

            // Nineteen entries with several repeats; the first name is also the death effect's
            // starting texture, and the updater gets the full length as its count.
            string[] heroDie = new string[]{StringTable.Get(60176381), StringTable.Get(60176281), StringTable.Get(60176309), StringTable.Get(60176465), StringTable.Get(60176493), StringTable.Get(60176393), StringTable.Get(60176421), StringTable.Get(60176577), StringTable.Get(60176541), StringTable.Get(60176569), StringTable.Get(60176541), StringTable.Get(60176577), StringTable.Get(60176541), StringTable.Get(60176577), StringTable.Get(60176541), StringTable.Get(60176569), StringTable.Get(60176725), StringTable.Get(60176753), StringTable.Get(60176653)};
            Movable dieFx = new Movable(content, StringTable.Get(60176381));
            // a_hero and m_Hero are the same object here, since the field was assigned from the
            // parameter at the top of the constructor.
            HeroDieFxTextureUpdater dieFxTextureUpdater = new HeroDieFxTextureUpdater(content, heroDie, 150, (uint)heroDie.Length, dieFx, a_hero);
            dieFx.TextureUpdater = dieFxTextureUpdater;
            dieFx.Visible = false;
            // The death effect is given to the hero here but only added to a layer at the end of
            // the constructor.
            m_Hero.CurrentDieFx = dieFx;

            // The ghost receives the grid and hero at creation, but it is hidden and only joins a
            // layer at the very end of the constructor.
            Ghost ghost = new Ghost(content, StringTable.Get(60176681), StringTable.Get(60176836), m_GlobalClusterSet, CurrentHero);
            string[] ghostHoverAnim = new string[]{StringTable.Get(60176681), StringTable.Get(60176797)};
            // Two frames; the first name is the same as the ghost's starting texture.
            LinearTextureUpdater ghostLinearTextureUpdater = new LinearTextureUpdater(content, ghostHoverAnim, 500, (uint)ghostHoverAnim.Length);
            ghost.TextureUpdater = ghostLinearTextureUpdater;
            ghost.Visible = false;
            m_Hero.CurrentGhost = ghost;

            // Four frames for the ghost fire; its first name is also the fire's starting texture
            // passed below.
            string[] ghostFxAnimTable = new string[]{StringTable.Get(60176824), StringTable.Get(60176979), StringTable.Get(60177002), StringTable.Get(60176957)};
            LinearTextureUpdater ghostFxLTU = new LinearTextureUpdater(content, ghostFxAnimTable, 80, (uint)ghostFxAnimTable.Length);
            // The default of 11 equals the Medium value and stays in place if the difficulty
            // matches none of the branches.
            int defaultFerequence = 11;
            if (m_GamerLevel == EGamerLevel.Easy)
            {
                defaultFerequence = 7;
            }
            else if (m_GamerLevel == EGamerLevel.Medium)
            {
                defaultFerequence = 11;
            }
            else if (m_GamerLevel == EGamerLevel.HardCore)
            {
                defaultFerequence = 14;
            }

            // Only the frequency varies by difficulty (7, 11 or 14); amplitude 0 and location (0,
            // 0) are the same on all three.
            int defaultAmplitude = 0;
            Vector2 defaultLocation = new Vector2(0, 0);

            GhostFire ghostFire = new GhostFire(content, StringTable.Get(60176824), StringTable.Get(60177108), m_GlobalClusterSet, CurrentHero, checkPointManager, defaultFerequence, defaultAmplitude, defaultLocation);
            ghostFire.TextureUpdater = ghostFxLTU;
            // The location argument above is (0, 0), and the fire's position is then set
            // separately to (327, 420) before it joins the near list.
            ghostFire.LocalPosition = new Vector2(327, 420);
            m_NearDynamicObjects.Add(ghostFire);

            Princess princess = new Princess(content, StringTable.Get(60177129), StringTable.Get(60177026), m_GlobalClusterSet, CurrentHero);
            // The princess only sways between x 1014 and 1018.
            LinearPositionUpdater princessLPU = new LinearPositionUpdater(new Vector2(1014,201), 10, new Vector2(1014,201), new Vector2(1018,201), true);
            princess.PositionUpdater = princessLPU;

            string[] princessTextures = new string[]{StringTable.Get(60177129), StringTable.Get(60177233)};
            LinearTextureUpdater princessLTU = new LinearTextureUpdater(content, princessTextures, 100, (uint)princessTextures.Length);
            princess.TextureUpdater = princessLTU;

            m_NearDynamicObjects.Add(princess);

            // This platform slides along y 593 between x 195 and 320, starting from the left
            // bound.
            Platform platform = new Platform(content, StringTable.Get(60177258), StringTable.Get(60177211), m_GlobalClusterSet, CurrentHero);
            LinearPositionUpdater platformLPU = new LinearPositionUpdater(new Vector2(195,593), 30, new Vector2(195,593), new Vector2(320,593), true);
            platform.PositionUpdater = platformLPU;
            m_NearDynamicObjects.Add(platform);

            // obstacleD sits in the farest layer at (213, 633). Its six-name table is reused later
            // by obstacleM, obstacleM3, obstacleD2 and both moving walls.
            Obstacle obstacleD = new Obstacle(content, StringTable.Get(60177348), StringTable.Get(60177311), m_GlobalClusterSet, CurrentHero);
            obstacleD.LocalPosition = new Vector2(213, 633);
            string[] obstableD_numLines = new string[]{StringTable.Get(60177348), StringTable.Get(60177328), StringTable.Get(60177483), StringTable.Get(60177506), StringTable.Get(60177461), StringTable.Get(60177612)};
            // Unlike the animations that pass their table length, this updater is given a count of
            // 30 for a six-name table and then FillWithSingleFrame(0, 6). Each spike and moving
            // wall below repeats that count of 30 and that call.
            LinearTextureUpdater obstableD_LTU = new LinearTextureUpdater(content, obstableD_numLines, 50, 30);
            obstableD_LTU.FillWithSingleFrame(0, 6);
            obstacleD.TextureUpdater = obstableD_LTU;
            m_FarestDynamicObjects.Add(obstacleD);

            // The chaser's path starts at x 150, inside the bounds 145 to 305 on y 548. As for the
            // other chasers in this level, the last flag is false.
            LinearPositionUpdater bC_LPU = new LinearPositionUpdater(new Vector2(150,548), 75, new Vector2(145,548), new Vector2(305,548), false);
            BulletChaser bulletChaser = BulletChaser.Create(content, bC_LPU, 2133, 2, null, StringTable.Get(60177639), StringTable.Get(60177639), m_GlobalClusterSet, CurrentHero);
            m_NearDynamicObjects.Add(bulletChaser);

            // Second six-name spike table, used by obstacleM2, obstableM_E and both spike loops.
            string[] movableObstacle2_num = new string[]{StringTable.Get(60177598), StringTable.Get(60177748), StringTable.Get(60177778), StringTable.Get(60177672), StringTable.Get(60177702), StringTable.Get(60177916)};

            // Hard adds extra spikes around the fixed middle one at x 208.
            if (m_GamerLevel == EGamerLevel.HardCore)
            {
                LinearTextureUpdater obstableM_LTU2 = new LinearTextureUpdater(content, movableObstacle2_num, 70, 30);
                obstableM_LTU2.FillWithSingleFrame(0, 6);
                Obstacle obstacleM2 = new Obstacle(content, StringTable.Get(60177598), StringTable.Get(60177818), m_GlobalClusterSet, CurrentHero);
                obstacleM2.LocalPosition = new Vector2(235, 516);
                obstacleM2.TextureUpdater = obstableM_LTU2;
                m_FarestDynamicObjects.Add(obstacleM2);
            }

            // The middle spike reuses obstacleD's table and strings but gets an updater of its
            // own; each spike below is likewise given a new updater rather than a shared one.
            LinearTextureUpdater obstableM_LTU = new LinearTextureUpdater(content, obstableD_numLines, 60, 30);
            obstableM_LTU.FillWithSingleFrame(0, 6);
            Obstacle obstacleM = new Obstacle(content, StringTable.Get(60177348), StringTable.Get(60177311), m_GlobalClusterSet, CurrentHero);
            obstacleM.LocalPosition = new Vector2(208, 516);
            obstacleM.TextureUpdater = obstableM_LTU;
            m_FarestDynamicObjects.Add(obstacleM);

            if (m_GamerLevel == EGamerLevel.HardCore)
            {
                LinearTextureUpdater obstableM_LTU3 = new LinearTextureUpdater(content, obstableD_numLines, 50, 30);
                obstableM_LTU3.FillWithSingleFrame(0, 6);
                Obstacle obstacleM3 = new Obstacle(content, StringTable.Get(60177348), StringTable.Get(60177311), m_GlobalClusterSet, CurrentHero);
                obstacleM3.LocalPosition = new Vector2(175, 519);
                obstacleM3.TextureUpdater = obstableM_LTU3;
                m_FarestDynamicObjects.Add(obstacleM3);
            }

            float firstRotationActor_speed = 1f;
            // firstRotationActor_speed is reused for several unrelated objects below. Each
            // ChooseFrom overwrites it, so every group must read it before the next reassignment.
            ChooseFrom(ref firstRotationActor_speed, 0.5f, 0.8f, 1.0f);
            // The speed factor 0.5, 0.8 or 1.0 gives spinner2 a rate of -1.6, -2.56 or -3.2 on
            // easy, medium and hard.
            RotationActor spinner2 = new RotationActor(content, StringTable.Get(60177842), StringTable.Get(60177984), m_GlobalClusterSet, CurrentHero, -firstRotationActor_speed * 3.2f, -1, -1);
            spinner2.LocalPosition = new Vector2(255, 455);
            m_FarestDynamicObjects.Add(spinner2);

            // The extra spinners multiply the same base speed. The negative sign turns all of them
            // the opposite way from spinner1_2 and spinner2_2.
            if (m_GamerLevel == EGamerLevel.HardCore || m_GamerLevel == EGamerLevel.Medium)
            {
                // On medium this gives -0.8 * 5 = -4, on hard -1.0 * 5 = -5.
                RotationActor spinner1 = new RotationActor(content, StringTable.Get(60177842), StringTable.Get(60177984), m_GlobalClusterSet, CurrentHero, -firstRotationActor_speed * 5, -1, -1);
                spinner1.LocalPosition = new Vector2(230, 455);
                m_FarestDynamicObjects.Add(spinner1);
            }

            if (m_GamerLevel == EGamerLevel.HardCore)
            {
                // Hard only, so the factor is 1.0 here: spinner3 turns at -6 and spinner4 at -5.5.
                RotationActor spinner3 = new RotationActor(content, StringTable.Get(60177842), StringTable.Get(60177984), m_GlobalClusterSet, CurrentHero, -firstRotationActor_speed * 6, -1, -1);
                spinner3.LocalPosition = new Vector2(315, 455);
                m_FarestDynamicObjects.Add(spinner3);
                RotationActor spinner4 = new RotationActor(content, StringTable.Get(60177842), StringTable.Get(60177984), m_GlobalClusterSet, CurrentHero, -firstRotationActor_speed * 5.5f, -1, -1);
                spinner4.LocalPosition = new Vector2(300, 455);
                m_FarestDynamicObjects.Add(spinner4);
            }

            // The three birds share the same five-name table and start point (394, 580). They
            // differ only in the updater numbers, the upper end of their path (150 or 200) and the
            // value passed to Create.
            string[] bird1AnimTable = new string[]{StringTable.Get(60177938), StringTable.Get(60178141), StringTable.Get(60178156), StringTable.Get(60178111), StringTable.Get(60178254)};
            LinearTextureUpdater bird1LTU = new LinearTextureUpdater(content, bird1AnimTable, 3000, (uint)bird1AnimTable.Length);
            LinearPositionUpdater bird1LPU = new LinearPositionUpdater(new Vector2(394,580), 27, new Vector2(394,580), new Vector2(394,150), false);
            // MovableChaser.Create takes neither the grid nor the hero, unlike the BulletChaser,
            // PlatformChaser and RainChaser factories used elsewhere in this constructor.
            MovableChaser bird1 = MovableChaser.Create(content, bird1LPU, 15000, 1, bird1LTU, StringTable.Get(60177938));
            m_NearDynamicObjects.Add(bird1);

            string[] bird2AnimTable = new string[]{StringTable.Get(60177938), StringTable.Get(60178141), StringTable.Get(60178156), StringTable.Get(60178111), StringTable.Get(60178254)};
            LinearTextureUpdater bird2LTU = new LinearTextureUpdater(content, bird2AnimTable, 2200, (uint)bird2AnimTable.Length);
            LinearPositionUpdater bird2LPU = new LinearPositionUpdater(new Vector2(394,580), 30, new Vector2(394,580), new Vector2(394,200), false);
            MovableChaser bird2 = MovableChaser.Create(content, bird2LPU, 11000, 1, bird2LTU, StringTable.Get(60177938));
            m_NearDynamicObjects.Add(bird2);

            string[] bird3AnimTable = new string[]{StringTable.Get(60177938), StringTable.Get(60178141), StringTable.Get(60178156), StringTable.Get(60178111), StringTable.Get(60178254)};
            LinearTextureUpdater bird3LTU = new LinearTextureUpdater(content, bird3AnimTable, 1800, (uint)bird3AnimTable.Length);
            LinearPositionUpdater bird3LPU = new LinearPositionUpdater(new Vector2(394,580), 33, new Vector2(394,580), new Vector2(394,200), false);
            MovableChaser bird3 = MovableChaser.Create(content, bird3LPU, 9000, 1, bird3LTU, StringTable.Get(60177938));
            m_NearDynamicObjects.Add(bird3);

            int firstGravityPositionUpdater_angleType = 0;
            // The same type value (2, 4 or 5) is passed to both lobbed shots.
            ChooseFrom(ref firstGravityPositionUpdater_angleType, 2, 4, 5);
            // The two lobbed shots share a launch point and differ only in initial velocity (-0.2,
            // -7.5) versus (0.2, -7). Their gravity is a fifth of the level's.
            GravityPositionUpdater gPU_l = new GravityPositionUpdater(new Vector2(420,640), new Vector2(-0.2f, -7.5f), 9, Gravity / 5f, 1f, 5f, 15);
            BulletChaser bulletChaser_l = BulletChaser.Create(content, gPU_l, 4000, firstGravityPositionUpdater_angleType, null, StringTable.Get(60178201), StringTable.Get(60178201), m_GlobalClusterSet, CurrentHero);
            m_NearDynamicObjects.Add(bulletChaser_l);
            GravityPositionUpdater gPU_l2 = new GravityPositionUpdater(new Vector2(420,640), new Vector2(0.2f, -7f), 9, Gravity / 5f, 1f, 5f, 15);
            BulletChaser bulletChaser_l2 = BulletChaser.Create(content, gPU_l2, 4000, firstGravityPositionUpdater_angleType, null, StringTable.Get(60178201), StringTable.Get(60178201), m_GlobalClusterSet, CurrentHero);
            m_NearDynamicObjects.Add(bulletChaser_l2);

            for (int i = 0; i < 4; ++i)
            {
                // A fresh updater per spike, each over the second spike table with the same
                // numbers.
                LinearTextureUpdater spikeLTU = new LinearTextureUpdater(content, movableObstacle2_num, 100, 30);
                spikeLTU.FillWithSingleFrame(0, 6);
                Obstacle spike = new Obstacle(content, StringTable.Get(60177598), StringTable.Get(60177818), m_GlobalClusterSet, CurrentHero);
                // This places four spikes at x = 487, 507, 527 and 547, all on y = 623.
                spike.LocalPosition = new Vector2(487 + i * 20, 623);
                spike.TextureUpdater = spikeLTU;
                m_FarestDynamicObjects.Add(spike);
            }

            // 70 on easy and 100 on medium and hard, used as the moving platform's second
            // argument. Off easy the same variable is reassigned later for movingWall2.
            int firstLinearPositionUpdater_Persistency = 0;
            ChooseFrom(ref firstLinearPositionUpdater_Persistency, 70, 100, 100);
            Platform dynamicPlatform1 = new Platform(content, StringTable.Get(60178224), StringTable.Get(60178369), m_GlobalClusterSet, CurrentHero);
            LinearPositionUpdater dynamicPlatform1LPU = new LinearPositionUpdater(new Vector2(480,604), firstLinearPositionUpdater_Persistency, new Vector2(480,604), new Vector2(600,604), true);
            dynamicPlatform1.PositionUpdater = dynamicPlatform1LPU;
            m_NearDynamicObjects.Add(dynamicPlatform1);

            // 70, 120 or 170 for the platform just below. The same variable is later reassigned
            // and used as an x coordinate.
            int firstDeferredVisibilityPlatform_fall = 0;
            ChooseFrom(ref firstDeferredVisibilityPlatform_fall, 70, 120, 170);
            string[] startingPlatformTex = new string[]{StringTable.Get(60178322), StringTable.Get(60178341)};
            // Two names and a count of 2, matching the table length.
            LinearTextureUpdater startingPlatformTexUpdt = new LinearTextureUpdater(content, startingPlatformTex, 120, 2);
            Platform deferredVisibilityPlatform1 = new Platform(content, StringTable.Get(60178322), StringTable.Get(60170364), m_GlobalClusterSet, CurrentHero);
            // Starts at x 800, inside the bounds 740 to 820 on y 555.
            LinearPositionUpdater deferredVisibilityPlatform1LPU = new LinearPositionUpdater(new Vector2(800,555), firstDeferredVisibilityPlatform_fall, new Vector2(740,555), new Vector2(820,555), true);
            deferredVisibilityPlatform1.TextureUpdater = startingPlatformTexUpdt;
            deferredVisibilityPlatform1.PositionUpdater = deferredVisibilityPlatform1LPU;
            // Although it moves, this platform goes to the farest layer, so it draws behind the
            // near background.
            m_FarestDynamicObjects.Add(deferredVisibilityPlatform1);

            Platform dynamicPlatform3 = new Platform(content, StringTable.Get(60170257), StringTable.Get(60170278), m_GlobalClusterSet, CurrentHero);
            // The path runs from (480, 545) to (650, 555), so it slopes slightly, and the start
            // point is the second bound.
            LinearPositionUpdater dynamicPlatform3LPU = new LinearPositionUpdater(new Vector2(650,555), 65, new Vector2(480,545), new Vector2(650,555), true);
            dynamicPlatform3.PositionUpdater = dynamicPlatform3LPU;
            m_NearDynamicObjects.Add(dynamicPlatform3);

            LinearTextureUpdater obstableM_LTUE = new LinearTextureUpdater(content, movableObstacle2_num, 70, 30);
            obstableM_LTUE.FillWithSingleFrame(0, 6);
            Obstacle obstableM_E = new Obstacle(content, StringTable.Get(60177598), StringTable.Get(60177818), m_GlobalClusterSet, CurrentHero);
            // Placed at (666, 600) on every difficulty.
            obstableM_E.LocalPosition = new Vector2(666, 600);
            obstableM_E.TextureUpdater = obstableM_LTUE;
            m_FarestDynamicObjects.Add(obstableM_E);

            if (m_GamerLevel == EGamerLevel.HardCore)
            {
                // Hard only. It is the only object in the far list, which updates after the farest
                // list and before the near list that holds its parent dynamicPlatform3.
                Obstacle obstacleD2 = new Obstacle(content, StringTable.Get(60177348), StringTable.Get(60177311), m_GlobalClusterSet, CurrentHero);
                LinearPositionUpdater obstacleD2LPU = new LinearPositionUpdater(new Vector2(35,-6), 40, new Vector2(35,-11), new Vector2(35,2), true);
                // Parented to dynamicPlatform3, the position updater works in offsets from that
                // platform: x 35, with y swinging between -11 and 2.
                obstacleD2.Parent = dynamicPlatform3;
                obstacleD2.PositionUpdater = obstacleD2LPU;
                LinearTextureUpdater obstableM_LTU_2 = new LinearTextureUpdater(content, obstableD_numLines, 100, 30);
                obstableM_LTU_2.FillWithSingleFrame(0, 6);
                obstacleD2.TextureUpdater = obstableM_LTU_2;
                m_FarDynamicObjects.Add(obstacleD2);
            }

            Platform staticPlatform2 = new Platform(content, StringTable.Get(60170483), StringTable.Get(60170368), m_GlobalClusterSet, CurrentHero);
            // Despite its name this platform moves, between (446, 485) and (456, 545), starting
            // from the second bound.
            LinearPositionUpdater staticPlatform2LPU = new LinearPositionUpdater(new Vector2(456,545), 40, new Vector2(446,485), new Vector2(456,545), true);
            staticPlatform2.PositionUpdater = staticPlatform2LPU;
            m_NearDynamicObjects.Add(staticPlatform2);

            // Four names with the second repeated as the fourth. Each orbiting Bullet below gets
            // its own updater over this table with a count of 4 and third arguments 145, 150, 155
            // and 160.
            string[] dynamicPlatform_numLines = new string[]{StringTable.Get(60170573), StringTable.Get(60170604), StringTable.Get(60170511), StringTable.Get(60170604)};

            if (m_GamerLevel == EGamerLevel.HardCore)
            {
                Platform staticPlatform4 = new Platform(content, StringTable.Get(60170542), StringTable.Get(60170689), m_GlobalClusterSet, CurrentHero);
                // The hidden centre slides between x 720 and 820 on y 615, starting at 760.
                LinearPositionUpdater staticPlatform4LPU = new LinearPositionUpdater(new Vector2(760,615), 40, new Vector2(720,615), new Vector2(820,615), true);
                staticPlatform4.PositionUpdater = staticPlatform4LPU;
                staticPlatform4.Visible = false;
                m_NearDynamicObjects.Add(staticPlatform4);

                Bullet dynamicPlatform4 = new Bullet(content, StringTable.Get(60170573), StringTable.Get(60170573), m_GlobalClusterSet, CurrentHero);
                LinearTextureUpdater dynamicPlatform4_LTU = new LinearTextureUpdater(content, dynamicPlatform_numLines, 145, 4);
                dynamicPlatform4.TextureUpdater = dynamicPlatform4_LTU;
                // The angle value equals π. The other orbits below use 2π/5, 2π/3 and 4π/3, and
                // the breakable platform uses -π/5.
                CircularPositionUpdater platform4Radius2LPU = new CircularPositionUpdater(new Vector2(0, 0), MathHelper.Pi, 15, ECircularPlatformType.Type0);
                // Both orbiters take staticPlatform4 as parent, so they circle around wherever it
                // currently is. It is hidden and serves only as a moving centre.
                dynamicPlatform4.Parent = staticPlatform4;
                dynamicPlatform4.PositionUpdater = platform4Radius2LPU;
                // Added after staticPlatform4 in the same list, so within one Update the parent is
                // updated before this orbiter.
                m_NearDynamicObjects.Add(dynamicPlatform4);

                Bullet dynamicPlatform5 = new Bullet(content, StringTable.Get(60170604), StringTable.Get(60170604), m_GlobalClusterSet, CurrentHero);
                LinearTextureUpdater dynamicPlatform5_LTU = new LinearTextureUpdater(content, dynamicPlatform_numLines, 150, 4);
                dynamicPlatform5.TextureUpdater = dynamicPlatform5_LTU;
                // Radius 18 here, against 15 for dynamicPlatform4, around the same moving centre.
                CircularPositionUpdater platform5Radius1LPU = new CircularPositionUpdater(new Vector2(0, 0), 1.2566370964050293, 18, ECircularPlatformType.Type0);
                dynamicPlatform5.Parent = staticPlatform4;
                dynamicPlatform5.PositionUpdater = platform5Radius1LPU;
                m_NearDynamicObjects.Add(dynamicPlatform5);
            }

            // Built on every difficulty with the same strings as staticPlatform4, sliding between
            // x 820 and 920 on y 620 and starting at 860.
            Platform dynamicPlatform2 = new Platform(content, StringTable.Get(60170542), StringTable.Get(60170689), m_GlobalClusterSet, CurrentHero);
            LinearPositionUpdater dynamicPlatform2LPU = new LinearPositionUpdater(new Vector2(860,620), 25, new Vector2(820,620), new Vector2(920,620), true);
            dynamicPlatform2.PositionUpdater = dynamicPlatform2LPU;
            // The carrier platform is invisible and only gives its children a moving centre.
            dynamicPlatform2.Visible = false;
            m_NearDynamicObjects.Add(dynamicPlatform2);

            Bullet dynamicPlatform6 = new Bullet(content, StringTable.Get(60170573), StringTable.Get(60170573), m_GlobalClusterSet, CurrentHero);
            LinearTextureUpdater dynamicPlatform6_LTU = new LinearTextureUpdater(content, dynamicPlatform_numLines, 155, 4);
            dynamicPlatform6.TextureUpdater = dynamicPlatform6_LTU;
            CircularPositionUpdater dynamicPlatform6Radius2LPU = new CircularPositionUpdater(new Vector2(0, 0), 2.094395160675049, 20, ECircularPlatformType.Type0);
            // Medium and hard replace the Easy orbit of 2π/3 with radius 20 by a π orbit with
            // radius 15.
            if (m_GamerLevel == EGamerLevel.HardCore || m_GamerLevel == EGamerLevel.Medium)
            {
                dynamicPlatform6Radius2LPU = new CircularPositionUpdater(new Vector2(0, 0), MathHelper.Pi, 15, ECircularPlatformType.Type0);
            }
            dynamicPlatform6.Parent = dynamicPlatform2;
            dynamicPlatform6.PositionUpdater = dynamicPlatform6Radius2LPU;
            m_NearDynamicObjects.Add(dynamicPlatform6);

            Bullet dynamicPlatform7 = new Bullet(content, StringTable.Get(60170604), StringTable.Get(60170604), m_GlobalClusterSet, CurrentHero);
            LinearTextureUpdater dynamicPlatform7_LTU = new LinearTextureUpdater(content, dynamicPlatform_numLines, 160, 4);
            dynamicPlatform7.TextureUpdater = dynamicPlatform7_LTU;
            // Easy and medium keep this π orbit with radius 10; only hard swaps it for a 4π/3
            // orbit with the same radius.
            CircularPositionUpdater dynamicPlatform7Radius1LPU = new CircularPositionUpdater(new Vector2(0, 0), MathHelper.Pi, 10, ECircularPlatformType.Type0);
            if (m_GamerLevel == EGamerLevel.HardCore)
            {
                dynamicPlatform7Radius1LPU = new CircularPositionUpdater(new Vector2(0, 0), 4.188790321350098, 10, ECircularPlatformType.Type0);
            }
            // This orbiter is parented to dynamicPlatform6, which itself orbits dynamicPlatform2,
            // so its motion composes both circles.
            dynamicPlatform7.Parent = dynamicPlatform6;
            dynamicPlatform7.PositionUpdater = dynamicPlatform7Radius1LPU;
            // Added after dynamicPlatform6, which was added after dynamicPlatform2, so in the near
            // list each parent is updated before its child.
            m_NearDynamicObjects.Add(dynamicPlatform7);

            // Six entries alternating one name with three others; both static bullets below
            // animate over it with a count of 10 and FillWithSingleFrame(0, 6).
            string[] startingObstble_X = new string[]{StringTable.Get(60170644), StringTable.Get(60170669), StringTable.Get(60170644), StringTable.Get(60170826), StringTable.Get(60170644), StringTable.Get(60170851)};
            Bullet bullet1_eH = new Bullet(content, StringTable.Get(60170644), StringTable.Get(60170644), m_GlobalClusterSet, CurrentHero);
            // Fixed at (750, 590). This bullet and bullet9_eH differ only in position and in the
            // updater's third argument, 500 against 300.
            bullet1_eH.LocalPosition = new Vector2(750, 590);
            LinearTextureUpdater bullet1_eH_LTU = new LinearTextureUpdater(content, startingObstble_X, 500, 10);
            bullet1_eH_LTU.FillWithSingleFrame(0, 6);
            bullet1_eH.TextureUpdater = bullet1_eH_LTU;
            m_NearDynamicObjects.Add(bullet1_eH);

            Bullet bullet9_eH = new Bullet(content, StringTable.Get(60170644), StringTable.Get(60170644), m_GlobalClusterSet, CurrentHero);
            bullet9_eH.LocalPosition = new Vector2(920, 608);
            LinearTextureUpdater bullet9_eH_LTU = new LinearTextureUpdater(content, startingObstble_X, 300, 10);
            bullet9_eH_LTU.FillWithSingleFrame(0, 6);
            bullet9_eH.TextureUpdater = bullet9_eH_LTU;
            m_NearDynamicObjects.Add(bullet9_eH);

            // A Platform despite the name, moving diagonally from (910, 550) to (1085, 585).
            Platform bullet15_eH = new Platform(content, StringTable.Get(60170808), StringTable.Get(60170959), m_GlobalClusterSet, CurrentHero);
            LinearPositionUpdater bullet15_LPU = new LinearPositionUpdater(new Vector2(910,550), 130, new Vector2(910,550), new Vector2(1085,585), true);
            bullet15_eH.PositionUpdater = bullet15_LPU;
            m_NearDynamicObjects.Add(bullet15_eH);

            string[] underBoxes_1 = new string[]{StringTable.Get(60170910), StringTable.Get(60170924), StringTable.Get(60171074), StringTable.Get(60171024), StringTable.Get(60171046), StringTable.Get(60171252)};
            // underBoxes_2 is underBoxes_1 followed by its entries 4 down to 1, a ten-step
            // forward-and-back sequence.
            string[] underBoxes_2 = new string[]{StringTable.Get(60170910), StringTable.Get(60170924), StringTable.Get(60171074), StringTable.Get(60171024), StringTable.Get(60171046), StringTable.Get(60171252), StringTable.Get(60171046), StringTable.Get(60171024), StringTable.Get(60171074), StringTable.Get(60170924)};

            // The boxes are plain Movables built without the grid or hero, unlike the platforms
            // and obstacles around them.
            Movable platform3_1 = new Movable(content, StringTable.Get(60170910));
            platform3_1.LocalPosition = new Vector2(418, 623);
            LinearTextureUpdater platform3_LTU1 = new LinearTextureUpdater(content, underBoxes_1, 210, (uint)underBoxes_1.Length);
            platform3_1.TextureUpdater = platform3_LTU1;
            m_NearDynamicObjects.Add(platform3_1);

            Movable platform3_2 = new Movable(content, StringTable.Get(60170910));
            platform3_2.LocalPosition = new Vector2(423, 621);
            LinearTextureUpdater platform3_LTU2 = new LinearTextureUpdater(content, underBoxes_2, 200, (uint)underBoxes_2.Length);
            platform3_2.TextureUpdater = platform3_LTU2;
            m_NearDynamicObjects.Add(platform3_2);

            Movable platform4_1 = new Movable(content, StringTable.Get(60170910));
            // Boxes come in pairs a few pixels apart, one on each shared updater, at x 418 and
            // 423, 1080 and 1089, and 1100 and 1110.
            platform4_1.LocalPosition = new Vector2(1080, 634);
            // Several boxes share the same two updater instances, so boxes sharing an updater show
            // the same frame.
            platform4_1.TextureUpdater = platform3_LTU1;
            m_NearDynamicObjects.Add(platform4_1);

            Movable platform4_2 = new Movable(content, StringTable.Get(60170910));
            platform4_2.LocalPosition = new Vector2(1089, 633);
            platform4_2.TextureUpdater = platform3_LTU2;
            m_NearDynamicObjects.Add(platform4_2);

            Movable platform5_1 = new Movable(content, StringTable.Get(60170910));
            platform5_1.LocalPosition = new Vector2(1100, 632);
            platform5_1.TextureUpdater = platform3_LTU1;
            m_NearDynamicObjects.Add(platform5_1);

            Movable platform5_2 = new Movable(content, StringTable.Get(60170910));
            platform5_2.LocalPosition = new Vector2(1110, 634);
            platform5_2.TextureUpdater = platform3_LTU2;
            m_NearDynamicObjects.Add(platform5_2);

            // Six spears stand 20 apart from x 170 to 270, with y between 133 and 135. Each has
            // its own table and updater; the counts differ per spear and the later ones add
            // FillWithSingleFrame(1, n) with n of 12, 9, 15, 15 and 13.
            string[] spearTunel = new string[]{StringTable.Get(60171146), StringTable.Get(60171169), StringTable.Get(60171388), StringTable.Get(60171169), StringTable.Get(60171169), StringTable.Get(60171388)};
            Bullet spearTunel1 = new Bullet(content, StringTable.Get(60171146), StringTable.Get(60171291), m_GlobalClusterSet, CurrentHero);
            spearTunel1.LocalPosition = new Vector2(170, 134);
            // Count 12 and only the first fill call; the five spears after it also call
            // FillWithSingleFrame(1, n).
            LinearTextureUpdater spearTunel_LTU = new LinearTextureUpdater(content, spearTunel, 200, 12);
            spearTunel_LTU.FillWithSingleFrame(0, 6);
            spearTunel1.TextureUpdater = spearTunel_LTU;
            m_NearDynamicObjects.Add(spearTunel1);

            string[] spearTunel2 = new string[]{StringTable.Get(60171388), StringTable.Get(60171169), StringTable.Get(60171312), StringTable.Get(60171312), StringTable.Get(60171312), StringTable.Get(60171471)};
            Bullet spearTunel2_2 = new Bullet(content, StringTable.Get(60171146), StringTable.Get(60171291), m_GlobalClusterSet, CurrentHero);
            spearTunel2_2.LocalPosition = new Vector2(190, 135);
            LinearTextureUpdater spearTunel2_2_LTU = new LinearTextureUpdater(content, spearTunel2, 190, 25);
            spearTunel2_2_LTU.FillWithSingleFrame(0, 6);
            spearTunel2_2_LTU.FillWithSingleFrame(1, 12);
            spearTunel2_2.TextureUpdater = spearTunel2_2_LTU;
            m_NearDynamicObjects.Add(spearTunel2_2);

            string[] spearTunel3 = new string[]{StringTable.Get(60171498), StringTable.Get(60171393), StringTable.Get(60171471), StringTable.Get(60171471), StringTable.Get(60171169), StringTable.Get(60171146)};
            Bullet spearTunel1_3 = new Bullet(content, StringTable.Get(60171146), StringTable.Get(60171291), m_GlobalClusterSet, CurrentHero);
            spearTunel1_3.LocalPosition = new Vector2(210, 134);
            LinearTextureUpdater spearTunel3_LTU = new LinearTextureUpdater(content, spearTunel3, 300, 30);
            spearTunel3_LTU.FillWithSingleFrame(0, 6);
            spearTunel3_LTU.FillWithSingleFrame(1, 9);
            spearTunel1_3.TextureUpdater = spearTunel3_LTU;
            m_NearDynamicObjects.Add(spearTunel1_3);

            string[] spearTunel4 = new string[]{StringTable.Get(60171388), StringTable.Get(60171498), StringTable.Get(60171312), StringTable.Get(60171169), StringTable.Get(60171471), StringTable.Get(60171169)};
            Bullet spearTunel1_4 = new Bullet(content, StringTable.Get(60171146), StringTable.Get(60171291), m_GlobalClusterSet, CurrentHero);
            spearTunel1_4.LocalPosition = new Vector2(230, 135);
            LinearTextureUpdater spearTunel4_LTU = new LinearTextureUpdater(content, spearTunel4, 300, 28);
            spearTunel4_LTU.FillWithSingleFrame(0, 6);
            spearTunel4_LTU.FillWithSingleFrame(1, 15);
            spearTunel1_4.TextureUpdater = spearTunel4_LTU;
            m_NearDynamicObjects.Add(spearTunel1_4);

            string[] spearTunel5 = new string[]{StringTable.Get(60171393), StringTable.Get(60171471), StringTable.Get(60171146), StringTable.Get(60171169), StringTable.Get(60171498), StringTable.Get(60171498)};
            Bullet spearTunel1_5 = new Bullet(content, StringTable.Get(60171146), StringTable.Get(60171291), m_GlobalClusterSet, CurrentHero);
            spearTunel1_5.LocalPosition = new Vector2(250, 134);
            LinearTextureUpdater spearTunel5_LTU = new LinearTextureUpdater(content, spearTunel5, 300, 26);
            spearTunel5_LTU.FillWithSingleFrame(0, 6);
            spearTunel5_LTU.FillWithSingleFrame(1, 15);
            spearTunel1_5.TextureUpdater = spearTunel5_LTU;
            m_NearDynamicObjects.Add(spearTunel1_5);

            string[] spearTunel6 = new string[]{StringTable.Get(60171312), StringTable.Get(60171146), StringTable.Get(60171146), StringTable.Get(60171393), StringTable.Get(60171471), StringTable.Get(60171312)};
            Bullet spearTunel1_6 = new Bullet(content, StringTable.Get(60171146), StringTable.Get(60171291), m_GlobalClusterSet, CurrentHero);
            spearTunel1_6.LocalPosition = new Vector2(270, 133);
            LinearTextureUpdater spearTunel6_LTU = new LinearTextureUpdater(content, spearTunel6, 300, 32);
            spearTunel6_LTU.FillWithSingleFrame(0, 6);
            spearTunel6_LTU.FillWithSingleFrame(1, 13);
            spearTunel1_6.TextureUpdater = spearTunel6_LTU;
            m_NearDynamicObjects.Add(spearTunel1_6);

            // This extra static platform is only built on Easy.
            if (m_GamerLevel == EGamerLevel.Easy)
            {
                Platform ocean1Platform1 = new Platform(content, StringTable.Get(60171612), StringTable.Get(60171634), m_GlobalClusterSet, CurrentHero);
                ocean1Platform1.LocalPosition = new Vector2(377, 496);
                m_NearDynamicObjects.Add(ocean1Platform1);
            }

            // Hard now takes 0.9 instead of 1.0. spinner1_2 turns at 1.6, 2.56 or 2.88 and
            // spinner2_2 at 1.75, 2.8 or 3.15 on easy, medium and hard.
            ChooseFrom(ref firstRotationActor_speed, 0.5f, 0.8f, 0.9f);
            RotationActor spinner1_2 = new RotationActor(content, StringTable.Get(60171580), StringTable.Get(60171727), m_GlobalClusterSet, CurrentHero, firstRotationActor_speed * 3.2f, -1, -1);
            spinner1_2.LocalPosition = new Vector2(265, 402);
            m_NearDynamicObjects.Add(spinner1_2);

            RotationActor spinner2_2 = new RotationActor(content, StringTable.Get(60171580), StringTable.Get(60171727), m_GlobalClusterSet, CurrentHero, firstRotationActor_speed * 3.5f, -1, -1);
            spinner2_2.LocalPosition = new Vector2(190, 402);
            m_NearDynamicObjects.Add(spinner2_2);

            // Six names; a single updater over them is shared by both ladders below, so they show
            // the same frame.
            string[] funnelTunnel_1 = new string[]{StringTable.Get(60171674), StringTable.Get(60171689), StringTable.Get(60171900), StringTable.Get(60171795), StringTable.Get(60171814), StringTable.Get(60172021)};

            LinearTextureUpdater lTU_funnelTunnel = new LinearTextureUpdater(content, funnelTunnel_1, 300, (uint)funnelTunnel_1.Length);
            // The ladder's vertical value is a fifth of the hero's jump speed, negated so it
            // points up. The hero's JumpSpeed must be set before the level is built, since it is
            // read here only once.
            Ladder funnelTunnel1 = new Ladder(content, StringTable.Get(60171912), StringTable.Get(60171912), m_GlobalClusterSet, CurrentHero, new Vector2(0, 5), new Vector2(0, -m_Hero.JumpSpeed / 5f));
            funnelTunnel1.TextureUpdater = lTU_funnelTunnel;
            // The two ladders stand at x 133, at y 300 and 112, with the rain columns between them
            // at x 177 to 277.
            funnelTunnel1.LocalPosition = new Vector2(133, 300);
            m_FarestDynamicObjects.Add(funnelTunnel1);

            // Six rain columns on every difficulty. The manager's column count starts at 2, which
            // equals the hard value.
            int funnelTunnelManager_numRain = 6;
            int funnelTunnelManager_numCol = 2;
            ChooseFrom(ref funnelTunnelManager_numCol, 4, 3, 2);
            RainChaserManager funnelTunnelManager = new RainChaserManager(funnelTunnelManager_numRain, funnelTunnelManager_numCol);
            for (int i = 0; i < funnelTunnelManager_numRain; ++i)
            {
                // Six columns fall from y 140 to 280 at x = 177, 197, ... 277. Each is passed its
                // index i and the shared manager, which is built with the difficulty's column
                // count (4, 3 or 2).
                LinearPositionUpdater rainChaserLPU_1 = new LinearPositionUpdater(new Vector2(177 + i * 20, 140), 50, new Vector2(177 + i * 20, 140), new Vector2(177 + i * 20, 280), false);
                // Each column gets its own straight downward path and the same literals 2800 and 4
                // and texture names as the other five.
                RainChaser rainChaser_1 = RainChaser.Create(content, rainChaserLPU_1, 2800, 4, null, StringTable.Get(60172126), StringTable.Get(60172150), m_GlobalClusterSet, CurrentHero, i, funnelTunnelManager);
                m_FarestDynamicObjects.Add(rainChaser_1);
            }

            // Shares the funnel updater with the first ladder, but goes to the near list while the
            // first one is in the farest list.
            Ladder funnelTunnel2 = new Ladder(content, StringTable.Get(60171912), StringTable.Get(60171912), m_GlobalClusterSet, CurrentHero, new Vector2(0, 5), new Vector2(0, -m_Hero.JumpSpeed / 5f));
            funnelTunnel2.TextureUpdater = lTU_funnelTunnel;
            funnelTunnel2.LocalPosition = new Vector2(133, 112);
            m_NearDynamicObjects.Add(funnelTunnel2);

            // The variable last held a position-updater argument; from here on it is an x
            // coordinate.
            ChooseFrom(ref firstDeferredVisibilityPlatform_fall, 140, 150, 160);
            Platform deferredVisibilityPlatform2 = new Platform(content, StringTable.Get(60172040), StringTable.Get(60172069), m_GlobalClusterSet, CurrentHero);
            // The platform's start x and near bound come from difficulty (140, 150 or 160), with
            // the far bound fixed at 320, so Easy travels the longest span.
            SinusoidalPositionUpdater deferredVisibilityPlatform2LPU = new SinusoidalPositionUpdater(new Vector2(firstDeferredVisibilityPlatform_fall,83), 40, new Vector2(firstDeferredVisibilityPlatform_fall,83), new Vector2(320,83), true, 6, (float)Math.PI);
            deferredVisibilityPlatform2.PositionUpdater = deferredVisibilityPlatform2LPU;
            m_NearestDynamicObjects.Add(deferredVisibilityPlatform2);

            // Its visibility is driven by a LinearVisibilityUpdater built with (false, 1000,
            // 1000); the arrows and the windmill platform below use the same first two arguments
            // with other third values.
            Platform platformOcean3 = new Platform(content, StringTable.Get(60172226), StringTable.Get(60172176), m_GlobalClusterSet, CurrentHero);
            platformOcean3.LocalPosition = new Vector2(489, 355);
            LinearVisibilityUpdater platformOcean3LVU = new LinearVisibilityUpdater(false, 1000, 1000);
            platformOcean3.VisibilityUpdater = platformOcean3LVU;
            m_NearDynamicObjects.Add(platformOcean3);

            // The first vector is (0, 2) here against (0, 5) for the funnel ladders; the second is
            // the same fifth of JumpSpeed.
            Ladder ladderOcean1 = new Ladder(content, StringTable.Get(60172194), StringTable.Get(60172194), m_GlobalClusterSet, CurrentHero, new Vector2(0, 2), new Vector2(0, -m_Hero.JumpSpeed / 5f));
            ladderOcean1.LocalPosition = new Vector2(485, 350);
            m_FarestDynamicObjects.Add(ladderOcean1);

            if (m_GamerLevel == EGamerLevel.HardCore)
            {
                // Hard only. Ten frames, and the sway runs from x 570 to 620 on y 385 with a phase
                // of π/4.
                string[] ghostHoverAnim2 = new string[]{StringTable.Get(60172407), StringTable.Get(60172293), StringTable.Get(60172507), StringTable.Get(60172293), StringTable.Get(60172407), StringTable.Get(60172521), StringTable.Get(60172479), StringTable.Get(60172621), StringTable.Get(60172479), StringTable.Get(60172521)};
                LinearTextureUpdater ghost2LTU = new LinearTextureUpdater(content, ghostHoverAnim2, 500, (uint)ghostHoverAnim2.Length);
                Obstacle ghost2 = new Obstacle(content, StringTable.Get(60172407), StringTable.Get(60172643), m_GlobalClusterSet, CurrentHero);
                SinusoidalPositionUpdater ghost2SPU = new SinusoidalPositionUpdater(new Vector2(570,385), 8, new Vector2(570,385), new Vector2(620,385), true, 6, (float)(Math.PI / 4));
                ghost2.TextureUpdater = ghost2LTU;
                ghost2.PositionUpdater = ghost2SPU;
                m_NearDynamicObjects.Add(ghost2);
            }

            if (m_GamerLevel == EGamerLevel.HardCore || m_GamerLevel == EGamerLevel.Medium)
            {
                string[] breakablePlatform = new string[]{StringTable.Get(60172592), StringTable.Get(60172742), StringTable.Get(60172692), StringTable.Get(60172742)};
                LinearTextureUpdater bPLTU = new LinearTextureUpdater(content, breakablePlatform, 350, 4);
                // Uses the same two strings as dynamicPlatform1, springMovingObstacle and
                // windmillWall1_MoveingPlatform.
                Platform breakablePlatform2 = new Platform(content, StringTable.Get(60178224), StringTable.Get(60178369), m_GlobalClusterSet, CurrentHero);
                breakablePlatform2.LocalPosition = new Vector2(685, 400);
                breakablePlatform2.Visible = false;
                m_NearDynamicObjects.Add(breakablePlatform2);
                Obstacle breakablePlatform1 = new Obstacle(content, StringTable.Get(60172592), StringTable.Get(60172714), m_GlobalClusterSet, CurrentHero);
                // The only orbit in this level built with ECircularPlatformType.Type1.
                CircularPositionUpdater breakablePlatform1LPU = new CircularPositionUpdater(new Vector2(0, 0), -0.6283185482025146, 27, ECircularPlatformType.Type1);
                // The hidden platform is the centre; the visible breakable obstacle circles it
                // with radius 27.
                breakablePlatform1.Parent = breakablePlatform2;
                breakablePlatform1.TextureUpdater = bPLTU;
                breakablePlatform1.PositionUpdater = breakablePlatform1LPU;
                m_NearDynamicObjects.Add(breakablePlatform1);
            }

            // From here the variable holds a linear speed (40, 110 or 130) for the catapult rather
            // than a rotation factor.
            ChooseFrom(ref firstRotationActor_speed, 40, 110, 130);
            string[] catapult_1 = new string[]{StringTable.Get(60172923), StringTable.Get(60172813), StringTable.Get(60172813), StringTable.Get(60172839), StringTable.Get(60172813), StringTable.Get(60172813)};
            LinearTextureUpdater lTU_Catapult = new LinearTextureUpdater(content, catapult_1, 200, (uint)catapult_1.Length);
            Obstacle catapult = new Obstacle(content, StringTable.Get(60172923), StringTable.Get(60173049), m_GlobalClusterSet, CurrentHero);
            // The catapult starts at x 660, inside bounds 546 to 730 on y 360, and moves at 40,
            // 110 or 130.
            LinearPositionUpdater catapult_LPU = new LinearPositionUpdater(new Vector2(660,360), firstRotationActor_speed, new Vector2(546,360), new Vector2(730,360), true);
            catapult.TextureUpdater = lTU_Catapult;
            catapult.PositionUpdater = catapult_LPU;
            m_NearDynamicObjects.Add(catapult);

            if (m_GamerLevel == EGamerLevel.HardCore)
            {
                // Hard only, in the farest list. drawBridge3 below appears on medium and hard in
                // the nearest list, and both pass 1.2 and -1, -1.
                DrawBridge drawBridge2 = new DrawBridge(content, StringTable.Get(60172946), StringTable.Get(60172962), m_GlobalClusterSet, CurrentHero, 1.2f, -1, -1);
                drawBridge2.LocalPosition = new Vector2(533, 300);
                m_FarestDynamicObjects.Add(drawBridge2);
            }

            // Present on every difficulty, moving 14 pixels vertically between y 264 and 278 with
            // a fixed 12.
            Obstacle movingWall1 = new Obstacle(content, StringTable.Get(60173166), StringTable.Get(60173059), m_GlobalClusterSet, CurrentHero);
            LinearPositionUpdater movingWall1_LPU = new LinearPositionUpdater(new Vector2(565,264), 12, new Vector2(565,264), new Vector2(565,278), true);
            movingWall1.PositionUpdater = movingWall1_LPU;

            LinearTextureUpdater movingWall1_LTU = new LinearTextureUpdater(content, obstableD_numLines, 100, 30);
            movingWall1_LTU.FillWithSingleFrame(0, 6);
            movingWall1.TextureUpdater = movingWall1_LTU;
            m_FarestDynamicObjects.Add(movingWall1);

            if (m_GamerLevel != EGamerLevel.Easy)
            {
                // This reuse only runs off Easy, replacing the earlier 70/100 value with a speed
                // of 12 or 22. Medium and hard never reach the Easy value of 4.
                ChooseFrom(ref firstLinearPositionUpdater_Persistency, 4, 12, 22);
                Obstacle movingWall2 = new Obstacle(content, StringTable.Get(60173166), StringTable.Get(60173059), m_GlobalClusterSet, CurrentHero);
                // Moves between y 210 and 224, directly above movingWall1's track at the same x.
                LinearPositionUpdater movingWall2_LPU = new LinearPositionUpdater(new Vector2(565,210), firstLinearPositionUpdater_Persistency, new Vector2(565,210), new Vector2(565,224), true);
                movingWall2.PositionUpdater = movingWall2_LPU;
                LinearTextureUpdater movingWall2_LTU = new LinearTextureUpdater(content, obstableD_numLines, 100, 30);
                movingWall2_LTU.FillWithSingleFrame(0, 6);
                movingWall2.TextureUpdater = movingWall2_LTU;
                m_FarestDynamicObjects.Add(movingWall2);
            }

            // It is reset to 1 before ChooseFrom, so an unrecognised difficulty falls back to 1
            // rather than to the catapult's speed.
            firstRotationActor_speed = 1f;
            ChooseFrom(ref firstRotationActor_speed, 0.5f, 0.8f, 1.0f);
            // The arrow path runs from x 530 to 1180 along y 112, and the same speed product
            // drives the period below.
            LinearPositionUpdater arrowProjectorWall1_LPU = new LinearPositionUpdater(new Vector2(530,112), firstRotationActor_speed * 280, new Vector2(530,112), new Vector2(1180,112), false);
            // The period scales inversely with speed, using the int-truncated product. Easy gives
            // 0.5*280 = 140 and 650000/140 = 4642; medium gives 224 and 2901; hard gives 280 and
            // 2321. Any speed whose product truncates to 0 would divide by zero.
            BulletChaser arrowProjectorWall1 = BulletChaser.Create(content, arrowProjectorWall1_LPU, 650000 / (int)(firstRotationActor_speed * 280), 2, null, StringTable.Get(60173270), StringTable.Get(60173270), m_GlobalClusterSet, CurrentHero);
            m_NearDynamicObjects.Add(arrowProjectorWall1);

            if (m_GamerLevel == EGamerLevel.HardCore || m_GamerLevel == EGamerLevel.Medium)
            {
                DrawBridge drawBridge3 = new DrawBridge(content, StringTable.Get(60173298), StringTable.Get(60173245), m_GlobalClusterSet, CurrentHero, 1.2f, -1, -1);
                drawBridge3.LocalPosition = new Vector2(1097, 405);
                m_NearestDynamicObjects.Add(drawBridge3);
            }
            // Built on every difficulty, below drawBridge3's spot at (1097, 405).
            Platform bPlatform = new Platform(content, StringTable.Get(60173384), StringTable.Get(60173408), m_GlobalClusterSet, CurrentHero);
            bPlatform.LocalPosition = new Vector2(1102, 488);
            m_NearestDynamicObjects.Add(bPlatform);

            firstRotationActor_speed = 1f;
            // Factors 0.25, 0.7 and 1.0 give the sinusoid a second argument of 20, 56 or 80.
            ChooseFrom(ref firstRotationActor_speed, 0.25f, 0.7f, 1.0f);
            float bullet2_Frequency = 1f;
            // Frequency 2, 3 or 4 gives the sinusoid a last argument of π, 1.5π or 2π.
            ChooseFrom(ref bullet2_Frequency, 2f, 3f, 4.0f);
            Bullet bullet2 = new Bullet(content, StringTable.Get(60173364), StringTable.Get(60173364), m_GlobalClusterSet, CurrentHero);
            SinusoidalPositionUpdater bullet2_Radius2suPU = new SinusoidalPositionUpdater(new Vector2(810,498), firstRotationActor_speed * 80, new Vector2(810,498), new Vector2(1050,498), false, 15, (float)(bullet2_Frequency * Math.PI / 2));
            bullet2.PositionUpdater = bullet2_Radius2suPU;
            m_FarestDynamicObjects.Add(bullet2);

            float bullet3_Speed = 1f;
            ChooseFrom(ref bullet3_Speed, 0.5f, 0.8f, 1.0f);
            // The path starts at (770, 514), its second bound, with the first bound at x 1070, and
            // its step is 25, 40 or 50.
            LinearPositionUpdater bullet3_LPU = new LinearPositionUpdater(new Vector2(770,514), bullet3_Speed * 50, new Vector2(1070,514), new Vector2(770,514), false);
            // The period scales inversely with bullet3_Speed: Easy gives 0.5*50 = 25 and
            // 300000/25 = 12000; medium gives 40 and 7500; hard gives 50 and 6000.
            PlatformChaser projectingPlatform = PlatformChaser.Create(content, bullet3_LPU, 300000 / (int)(bullet3_Speed * 50), 10, null, StringTable.Get(60173516), StringTable.Get(60178369), m_GlobalClusterSet, CurrentHero);
            m_FarestDynamicObjects.Add(projectingPlatform);
            float firstLinearPositionUpdater_Length = 1f;
            // 0.35, 0.8 or 1.0 for the three arrow columns below.
            ChooseFrom(ref firstLinearPositionUpdater_Length, 0.35f, 0.8f, 1.0f);
            for (int i = 0; i < 3; ++i)
            {
                // The columns sit at x = 885, 929 and 973. Their start y values of 475, 470 and
                // 465 stagger them, so they do not move in step, while the travel range stays 475
                // to 390 for all.
                LinearPositionUpdater arrowProjectorWall1_2_LPU = new LinearPositionUpdater(new Vector2(885 + i * 44, 475 - i * 5), firstLinearPositionUpdater_Length * 55, new Vector2(885 + i * 44, 475), new Vector2(885 + i * 44, 390), false);
                // Here the length factor drives both the speed and the period. Easy gives 0.35*55
                // = 19.25, truncated to 19, and 85000/19 = 4473; medium gives 44 and 1931; hard
                // gives 55 and 1545.
                BulletChaser arrowProjectorWall1_2 = BulletChaser.Create(content, arrowProjectorWall1_2_LPU, 85000 / (int)(firstLinearPositionUpdater_Length * 55), 2, null, StringTable.Get(60173536), StringTable.Get(60173536), m_GlobalClusterSet, CurrentHero);
                m_FarestDynamicObjects.Add(arrowProjectorWall1_2);
            }

            // A spring launch of -2 * JumpSpeed, with negative y pointing up, is twice a normal
            // jump. The other springs use 1.6, 1.1 and 1.4 times.
            Spring ySpring = new Spring(content, StringTable.Get(60173502), StringTable.Get(60173645), m_GlobalClusterSet, CurrentHero, new Vector2(0, -2 * m_Hero.JumpSpeed));
            ySpring.LocalPosition = new Vector2(1065, 460);
            m_NearDynamicObjects.Add(ySpring);

            // Same launch as ySpring, placed 50 to the left and 85 higher.
            Spring ySpring2 = new Spring(content, StringTable.Get(60173502), StringTable.Get(60173645), m_GlobalClusterSet, CurrentHero, new Vector2(0, -2 * m_Hero.JumpSpeed));
            ySpring2.LocalPosition = new Vector2(1015, 375);
            m_NearDynamicObjects.Add(ySpring2);

            // The default of 1000 equals the hard value.
            int arrowsAppearanceTime = 1000;
            // The appearance time shrinks with difficulty: 1500, 1300 and 1000.
            ChooseFrom(ref arrowsAppearanceTime, 1500, 1300, 1000);
            string[] arrowsAppearance = new string[]{StringTable.Get(60173596), StringTable.Get(60173618), StringTable.Get(60173596), StringTable.Get(60173760), StringTable.Get(60173618), StringTable.Get(60173760)};
            LinearTextureUpdater arrowsAppearanceLTU = new LinearTextureUpdater(content, arrowsAppearance, 50, (uint)arrowsAppearance.Length);
            Bullet arrows = new Bullet(content, StringTable.Get(60173596), StringTable.Get(60170278), m_GlobalClusterSet, CurrentHero);
            arrows.LocalPosition = new Vector2(875, 340);
            LinearVisibilityUpdater arrowsLVU = new LinearVisibilityUpdater(false, 1000, arrowsAppearanceTime);
            arrows.VisibilityUpdater = arrowsLVU;
            arrows.TextureUpdater = arrowsAppearanceLTU;
            m_NearDynamicObjects.Add(arrows);

            float firstOCeanWall1WindIntensity = 1f;
            // 0.5, 0.8 or 1 scales both the columns' speed and their period below.
            ChooseFrom(ref firstOCeanWall1WindIntensity, 0.5f, 0.8f, 1f);

            int numRain_oceanWall1 = 2;
            int numCol_oceanWall1 = 1;
            // Two columns in a manager built with a column count of 1, on every difficulty.
            RainChaserManager windmillWall1_rainChaserManager = new RainChaserManager(numRain_oceanWall1, numCol_oceanWall1);
            for (int i = 0; i < numRain_oceanWall1; ++i)
            {
                // Two columns at x = 781 and 800 travel upward from y 500 to 160.
                LinearPositionUpdater windmillWall1_rainChaserLPU = new LinearPositionUpdater(new Vector2(781 + i * 19, 500), firstOCeanWall1WindIntensity * 270, new Vector2(781 + i * 19, 500), new Vector2(781 + i * 19, 160), false);
                // Easy gives 0.5*270 = 135 and 340000/135 = 2518. Medium gives 216 and 1574; hard
                // gives 270 and 1259.
                RainChaser windmillWall1_rainChaser = RainChaser.Create(content, windmillWall1_rainChaserLPU, 340000 / (int)(firstOCeanWall1WindIntensity * 270), 1, null, StringTable.Get(60173718), StringTable.Get(60173718), m_GlobalClusterSet, CurrentHero, i, windmillWall1_rainChaserManager);
                m_FarestDynamicObjects.Add(windmillWall1_rainChaser);
            }

            Platform springMovingObstacle = new Platform(content, StringTable.Get(60178224), StringTable.Get(60178369), m_GlobalClusterSet, CurrentHero);
            // A platform present on every difficulty, moving up from y 415 to 180 at x 779 with
            // the last flag false.
            LinearPositionUpdater springMovingObstacle_LPU = new LinearPositionUpdater(new Vector2(779,415), 25, new Vector2(779,415), new Vector2(779,180), false);
            springMovingObstacle.PositionUpdater = springMovingObstacle_LPU;
            m_NearDynamicObjects.Add(springMovingObstacle);

            Spring windmillWall1_Spring = new Spring(content, StringTable.Get(60173502), StringTable.Get(60173645), m_GlobalClusterSet, CurrentHero, new Vector2(0, -1.6f * m_Hero.JumpSpeed));
            windmillWall1_Spring.LocalPosition = new Vector2(755, 320);
            m_NearDynamicObjects.Add(windmillWall1_Spring);

            float firstSpringXMovWall_persistency = 1f;
            // 0.5, 0.8 or 1 gives this spring's path a step of 25, 40 or 50, moving left from x
            // 730 to 590.
            ChooseFrom(ref firstSpringXMovWall_persistency, 0.5f, 0.8f, 1f);
            Spring springOYMovWall = new Spring(content, StringTable.Get(60173502), StringTable.Get(60173645), m_GlobalClusterSet, CurrentHero, new Vector2(0, -1.1f * m_Hero.JumpSpeed));
            LinearPositionUpdater springOYMovWall_LPU = new LinearPositionUpdater(new Vector2(730,265), firstSpringXMovWall_persistency * 50, new Vector2(730,265), new Vector2(590,265), true);
            springOYMovWall.PositionUpdater = springOYMovWall_LPU;
            // A moving spring, placed in the farest list unlike the fixed springs.
            m_FarestDynamicObjects.Add(springOYMovWall);

            Platform windmillWall1_MoveingPlatform = new Platform(content, StringTable.Get(60178224), StringTable.Get(60178369), m_GlobalClusterSet, CurrentHero);
            // Starts at x 620, inside bounds 608 to 710 on y 200.
            LinearPositionUpdater windmillWall1_MoveingPlatform_LPU = new LinearPositionUpdater(new Vector2(620,200), 20, new Vector2(608,200), new Vector2(710,200), true);
            if (m_GamerLevel != EGamerLevel.Easy)
            {
                // Off Easy this platform gets a visibility cycle; on Easy it stays visible all the
                // time.
                LinearVisibilityUpdater windmillWall1_MoveingPlatform_LVU = new LinearVisibilityUpdater(false, 1000, 300);
                windmillWall1_MoveingPlatform.VisibilityUpdater = windmillWall1_MoveingPlatform_LVU;
            }
            windmillWall1_MoveingPlatform.PositionUpdater = windmillWall1_MoveingPlatform_LPU;
            m_NearDynamicObjects.Add(windmillWall1_MoveingPlatform);

            firstRotationActor_speed = 1f;
            // Reset to 1 before choosing again, as for the arrow wall above.
            ChooseFrom(ref firstRotationActor_speed, 0.5f, 0.8f, 1.0f);
            LinearPositionUpdater apW1_LPU = new LinearPositionUpdater(new Vector2(1090,166), firstRotationActor_speed * 75, new Vector2(1090,166), new Vector2(825,166), false);
            // Easy gives 0.5*75 = 37.5, truncated to 37, and 265000/37 = 7162. Medium gives 60 and
            // 4416; hard gives 75 and 3533.
            BulletChaser apW1 = BulletChaser.Create(content, apW1_LPU, 265000 / (int)(firstRotationActor_speed * 75), 2, null, StringTable.Get(60173740), StringTable.Get(60173740), m_GlobalClusterSet, CurrentHero);
            m_NearDynamicObjects.Add(apW1);

            if (m_GamerLevel == EGamerLevel.HardCore)
            {
                string[] windmillW1_ArrowWall0Anim = new string[]{StringTable.Get(60173888), StringTable.Get(60173849), StringTable.Get(60173878)};
                LinearTextureUpdater windmillW1_ArrowWall0AnimLTU = new LinearTextureUpdater(content, windmillW1_ArrowWall0Anim, 150, 3);
                Obstacle windmillW1_ArrowWall = new Obstacle(content, StringTable.Get(60173888), StringTable.Get(60174031), m_GlobalClusterSet, CurrentHero);
                // Hard only; this wall falls from y 170 to 300 at x 1070.
                LinearPositionUpdater windmillW1_ArrowWall_LPU = new LinearPositionUpdater(new Vector2(1070,170), 90, new Vector2(1070,170), new Vector2(1070,300), false);
                windmillW1_ArrowWall.PositionUpdater = windmillW1_ArrowWall_LPU;
                windmillW1_ArrowWall.TextureUpdater = windmillW1_ArrowWall0AnimLTU;
                m_FarestDynamicObjects.Add(windmillW1_ArrowWall);
            }

            if (m_GamerLevel == EGamerLevel.HardCore)
            {
                LinearPositionUpdater bC_W1_LPU = new LinearPositionUpdater(new Vector2(1002,229), 170, new Vector2(1002,229), new Vector2(825,229), false);
                // Hard only. The chaser runs left from x 1002 to 825 on y 229, with literal values
                // instead of difficulty-derived ones.
                BulletChaser bC_W1 = BulletChaser.Create(content, bC_W1_LPU, 1041, 1, null, StringTable.Get(60174055), StringTable.Get(60174055), m_GlobalClusterSet, CurrentHero);
                m_FarestDynamicObjects.Add(bC_W1);
            }

            int numSpikes = 4;
            // 2, 3 or 4 spikes; the default of 4 equals hard.
            ChooseFrom(ref numSpikes, 2, 3, 4);
            for (int i = 0; i < numSpikes; ++i)
            {
                LinearTextureUpdater spikeLTU = new LinearTextureUpdater(content, movableObstacle2_num, 100, 30);
                spikeLTU.FillWithSingleFrame(0, 6);
                Obstacle spike = new Obstacle(content, StringTable.Get(60177598), StringTable.Get(60177818), m_GlobalClusterSet, CurrentHero);
                // The spacing uses integer division of 240 by the spike count: 2 spikes are 120
                // apart (1020, 900), 3 are 80 apart (1020, 940, 860), and 4 are 60 apart.
                spike.LocalPosition = new Vector2(1020 - i * (240 / numSpikes), 310);
                spike.TextureUpdater = spikeLTU;
                m_FarestDynamicObjects.Add(spike);
            }

            Spring super_springOYMovWall = new Spring(content, StringTable.Get(60173502), StringTable.Get(60173645), m_GlobalClusterSet, CurrentHero, new Vector2(0, -1.4f * m_Hero.JumpSpeed));
            super_springOYMovWall.LocalPosition = new Vector2(823, 311);
            m_NearDynamicObjects.Add(super_springOYMovWall);

            int visibilityDelayeds = 1000;
            // The delay passed to each of the four stored platforms is 1500, 1300 or 1000. They
            // are placed 45 apart at x = 850, 895, 940 and 985.
            ChooseFrom(ref visibilityDelayeds, 1500, 1300, 1000);
            for (int i = 0; i < 4; ++i)
            {
                // Each platform receives the chosen delay and 1000, the same for all four.
                DeferredVisibilityPlatform storingPlatform = new DeferredVisibilityPlatform(content, StringTable.Get(60174015), StringTable.Get(60174206), m_GlobalClusterSet, CurrentHero, visibilityDelayeds, 1000);
                storingPlatform.LocalPosition = new Vector2(850 + i * 45, 260);
                m_NearDynamicObjects.Add(storingPlatform);
            }


            // The exit is placed in the farest layer, so objects in nearer layers draw over it.
            PrincessDoor exit = new PrincessDoor(content, StringTable.Get(60174133), StringTable.Get(60174278), m_GlobalClusterSet, CurrentHero, 100, 10000);
            // Placed at (990, 189), next to the princess, who sways between x 1014 and 1018 on y
            // 201.
            exit.LocalPosition = new Vector2(990, 189);
            m_FarestDynamicObjects.Add(exit);

            string[] arrowAnim = new string[]{StringTable.Get(60174223), StringTable.Get(60174246), StringTable.Get(60166265), StringTable.Get(60166160)};
            // The arrow receives the hero and the active checkpoint's position; since checkpoint1
            // was made current above, that is (140, 623).
            HeroStartArrow arrow = new HeroStartArrow(content, StringTable.Get(60174223), m_Hero, checkPointManager.ActiveCheckPoint.LocalPosition);
            LinearTextureUpdater arrowLTU = new LinearTextureUpdater(content, arrowAnim, 80, (uint)arrowAnim.Length);
            arrow.TextureUpdater = arrowLTU;
            // The arrow is drawn at an offset of +16, -88 from the active checkpoint. For
            // checkpoint1 at (140, 623) it sits at (156, 535).
            arrow.LocalPosition = new Vector2(checkPointManager.ActiveCheckPoint.LocalPosition.X + 16, checkPointManager.ActiveCheckPoint.LocalPosition.Y - 88);
            // This arrow is the only object the constructor puts in the front-end list.
            m_FrontEndDynamicObjects.Add(arrow);

            // The ghost and the death effect are added last, so within the nearest layer they draw
            // over every other object in it, including the hit effect added earlier.
            m_NearestDynamicObjects.Add(ghost);
            m_NearestDynamicObjects.Add(dieFx);
        }

        /// <summary>
        /// Choose a value for a variable depending of the difficulty level.
        /// </summary>
        /// <param name="val">a ref value, the variable we will assign.</param>
        /// <param name="easyVal">the value taken if the gamemode is easy</param>
        /// <param name="mediumVal">the value taken if the gamemode is medium</param>
        /// <param name="hardVal">the value taken if the gamemode is hardcore</param>
        void ChooseFrom(ref int val, int easyVal, int mediumVal, int hardVal)
        {
            // If the difficulty matches none of the three values, val is left unchanged, so
            // callers assign a default first.
            if (m_GamerLevel == EGamerLevel.Easy)
            {
                val = easyVal;
            }
            else if (m_GamerLevel == EGamerLevel.Medium)
            {
                val = mediumVal;
            }
            else if (m_GamerLevel == EGamerLevel.HardCore)
            {
                val = hardVal;
            }
        }

        /// <summary>
        /// Choose a value for a variable depending of the difficulty level.
        /// </summary>
        /// <param name="val">a ref value, the variable we will assign.</param>
        /// <param name="easyVal">the value taken if the gamemode is easy</param>
        /// <param name="mediumVal">the value taken if the gamemode is medium</param>
        /// <param name="hardVal">the value taken if the gamemode is hardcore</param>
        void ChooseFrom(ref float val, float easyVal, float mediumVal, float hardVal)
        {
            // As in the int overload, an unmatched difficulty leaves val as it was.
            if (m_GamerLevel == EGamerLevel.Easy)
            {
                val = easyVal;
            }
            else if (m_GamerLevel == EGamerLevel.Medium)
            {
                val = mediumVal;
            }
            else if (m_GamerLevel == EGamerLevel.HardCore)
            {
                val = hardVal;
            }
        }

        /// <summary>
        /// The base handling runs first, and the branch below then overwrites the parent and
        /// gravity fields for contacts from above.
        /// </summary>
        public override bool HandleContact(Collider a_collider, ref CollisionStruct collisionStruct)
        {
            base.HandleContact(a_collider, ref collisionStruct);

            // Only a contact from above makes the collider ride the level. It becomes the
            // collider's parent and gravity is switched off so it rests on the surface instead of
            // sinking through. Side and bottom contacts only get the base handling.
            if (collisionStruct.Direction == ECollisionDirection.Down)
            {
                // The level becomes the collider's parent, and ToParent reports the same to the
                // caller through the ref struct.
                a_collider.Parent = this;
                collisionStruct.ToParent = true;
                collisionStruct.HandleGravity = false;
            }

            // The contact is always reported as handled, whatever its direction.
            return true;
        }

        /// <summary>
        /// Resolves the hero's contacts for one call: the level's own collision first, then each
        /// clusterizable in the cells around the hero, and finally writes the merged result into
        /// the hero's parent and its gravity updater.
        /// </summary>
        public void HandleCollision(Hero hero)
        {
            // The per-frame parenting flag and the collision list are reset before any collider
            // runs, so results from the previous frame cannot leak into this one.
            hero.AlreadyParentedInThisFrame = false;
            hero.ClearCollisionStructList();
            bool toParent = false;
            bool handleGravity = true;
            // This starts from the default gravity, so a frame with no colliding clusterizable
            // restores normal gravity.
            Vector2 gravity = new Vector2(CollisionStruct.DefaultGravity.X, CollisionStruct.DefaultGravity.Y);

            // First, hardcoded platform collision.
            CollisionStruct resultCollisionStruct = Collide(hero);
            // The flags are merged across every contact: one parenting contact is enough to keep
            // the hero parented, and one contact that turns gravity off keeps it off for the whole
            // frame.
            toParent |= resultCollisionStruct.ToParent;
            handleGravity &= resultCollisionStruct.HandleGravity;

            // Get the hero's cells.
            Rectangle heroRect = hero.SpriteRectangle;
            // Example: if the hero's cells come back as X 3, Y 4, width 1, height 1, the loops
            // visit x 2 to 5 and y 3 to 6, sixteen cells.
            Rectangle heroCells = GlobalClusterSet.GetCellsFromRectangle(heroRect);
            // The scan runs from one cell before the hero's cells to one cell past their far edge
            // (X + Width + 1). A clusterizable touching the hero from a neighbouring cell is
            // therefore still tested, even when the hero has only just crossed a cell border.
            for (int x = heroCells.X - 1; x <= heroCells.X + heroCells.Width + 1; x++)
            {
                for (int y = heroCells.Y - 1; y <= heroCells.Y + heroCells.Height + 1; y++)
                {
                    Point currentPoint = new Point(x, y);
                    // Each cell has NbClusterizableByCluster_s slots; empty ones return null and
                    // are skipped.
                    for (int key = 0; key < ClusterSet.NbClusterizableByCluster_s; ++key)
                    {
                        Clusterizable currentClusterizable = GlobalClusterSet.GetClusterizables(currentPoint, key);
                        if (currentClusterizable == null)
                        {
                            continue;
                        }
                        // The variable from the level's own test is reused; only results with
                        // Collide set change the flags.
                        resultCollisionStruct = currentClusterizable.Collide(hero);
                        if (resultCollisionStruct.Collide)
                        {
                            toParent |= resultCollisionStruct.ToParent;
                            handleGravity &= resultCollisionStruct.HandleGravity;
                            // Once any contact has cleared handleGravity, later contacts no longer
                            // replace the gravity vector. While it stays set, the last colliding
                            // clusterizable's gravity wins.
                            if (handleGravity)
                            {
                                gravity = resultCollisionStruct.Gravity;
                            }
                        }
                    }
                }
            }

            // The hero is only unparented when no contact this frame asked for a parent. This
            // drops it from a platform it has walked or jumped off.
            if (!toParent)
            {
                hero.Parent = null;
            }

            // This requires the hero's PositionUpdater to be a GravityPositionUpdater. With any
            // other type the cast gives null and the next line throws.
            GravityPositionUpdater gPU = hero.PositionUpdater as GravityPositionUpdater;

            // Update the hero gravity.
            gPU.HandleGravity = handleGravity;
            // The gravity vector is only replaced while gravity is handled. Otherwise the updater
            // keeps its previous value, which is simply not applied.
            if (handleGravity)
            {
                gPU.Gravity = gravity;
            }
        }

        public Texture2D backgroundTex
        {
            get { return m_Texture; }
            set { m_Texture = value; }
        }

        /// <summary>
        /// Must be assigned before ExtractTextureCollisionData runs.
        /// </summary>
        public Texture2D collisionTex
        {
            get { return m_CollisionTexture; }
            set { m_CollisionTexture = value; }
        }

        public Color CollisionColor
        {
            get { return m_CollisionColor; }
            set { m_CollisionColor = value; }
        }

        /// <summary>
        /// Replacing this array does not touch collisionTex, and the next
        /// ExtractTextureCollisionData call overwrites it.
        /// </summary>
        public Color[] collisionTextureData
        {
            get { return m_CollisionTextureData; }
            set { m_CollisionTextureData = value; }
        }

        /// <summary>
        /// Describes the gravity apparent of this platform.
        /// </summary>
        public Vector2 Gravity
        {
            // Always the default gravity; the level itself never alters it.
            get { return CollisionStruct.DefaultGravity; }
        }
        /// <summary>
        /// The global clusterSet of the Level. It is the structure used to store and update all the Movables.
        /// </summary>
        public ClusterSet GlobalClusterSet
        {
            // HandleCollision reads this property on each call, so assigning another set changes
            // which objects the hero is tested against.
            get { return m_GlobalClusterSet; }
            set { m_GlobalClusterSet = value; }
        }

        /// <summary>
        /// Update, Draw and DrawNearest iterate these list properties on each call, so a replaced
        /// list takes effect on the next frame; a null list would throw in their foreach loops.
        /// </summary>
        public List<Drawable> FrontEndDynamicObjects
        {
            get { return m_FrontEndDynamicObjects; }
            set { m_FrontEndDynamicObjects = value; }
        }

        /// <summary>
        /// The nearest background <see cref="Drawable"/>.
        /// </summary>
        public Drawable NearestBackground
        {
            get { return m_NearestBackground; }
            set { m_NearestBackground = value; }
        }

        public Drawable NearBackground
        {
            // Draw calls this without a null check, so it must hold a Drawable.
            get { return m_NearBackground; }
            set { m_NearBackground = value; }
        }

        public List<Drawable> NearestDynamicObjects
        {
            get { return m_NearestDynamicObjects; }
            set { m_NearestDynamicObjects = value; }
        }

        public List<Drawable> NearDynamicObjects
        {
            get { return m_NearDynamicObjects; }
            set { m_NearDynamicObjects = value; }
        }

        public List<Drawable> FarDynamicObjects
        {
            get { return m_FarDynamicObjects; }
            set { m_FarDynamicObjects = value; }
        }

        public List<Drawable> FarestDynamicObjects
        {
            get { return m_FarestDynamicObjects; }
            set { m_FarestDynamicObjects = value; }
        }

        public Hero CurrentHero
        {
            // Read-only; the hero stays the one given to the constructor.
            get { return m_Hero; }
        }

        /// <summary>
        /// Draws this level using the specified SpriteBatch.
        /// </summary>
        /// <param name="spriteBatch">The SpriteBatch used to draw the contents of the level.</param>
        /// <param name="a_displayWindow">The display entry of the game.</param>
        public override void Draw(SpriteBatch spriteBatch, DisplayWindow a_displayWindow)
        {
            // The layers are drawn back to front: base picture, farest objects, near background,
            // far objects, then near objects. DrawNearest must be called afterwards for the layers
            // in front.
            base.Draw(spriteBatch, a_displayWindow);

            foreach (Drawable dynamicObject in FarestDynamicObjects)
            {
                dynamicObject.Draw(spriteBatch, a_displayWindow);
            }

            // Drawn over the farest objects and under the far and near ones.
            NearBackground.Draw(spriteBatch, a_displayWindow);

            foreach (Drawable dynamicObject in FarDynamicObjects)
            {
                dynamicObject.Draw(spriteBatch, a_displayWindow);
            }

            foreach (Drawable dynamicObject in NearDynamicObjects)
            {
                dynamicObject.Draw(spriteBatch, a_displayWindow);
            }
        }

        public void DrawNearest(SpriteBatch spriteBatch, DisplayWindow a_displayWindow)
        {
            // The nearest objects draw before the nearest background, so that background covers
            // them. Front-end objects such as the start arrow draw last, above everything.
            foreach (Drawable dynamicObject in NearestDynamicObjects)
            {
                dynamicObject.Draw(spriteBatch, a_displayWindow);
            }
            NearestBackground.Draw(spriteBatch, a_displayWindow);
            foreach (Drawable dynamicObject in FrontEndDynamicObjects)
            {
                dynamicObject.Draw(spriteBatch, a_displayWindow);
            }
        }

        /// <summary>
        /// Updates all objects in the world, performing collision between them.
        /// </summary>
        public override bool Update(GameTime gameTime)
        {
            // The layers update in the same back-to-front order as they draw, after the base
            // update. A child in a later list therefore reads its parent's position after the
            // parent has moved this frame.
            base.Update(gameTime);

            // Objects are updated whether or not they are visible, so hidden checkpoints and the
            // hidden carrier platforms still get Update calls each frame.
            foreach (Drawable dynamicObject in FarestDynamicObjects)
            {
                dynamicObject.Update(gameTime);
            }

            foreach (Drawable dynamicObject in FarDynamicObjects)
            {
                dynamicObject.Update(gameTime);
            }

            foreach (Drawable dynamicObject in NearDynamicObjects)
            {
                dynamicObject.Update(gameTime);
            }

            foreach (Drawable dynamicObject in NearestDynamicObjects)
            {
                dynamicObject.Update(gameTime);
            }

            // Front-end objects, here the start arrow, are updated after every other layer.
            foreach (Drawable dynamicObject in FrontEndDynamicObjects)
            {
                dynamicObject.Update(gameTime);
            }
            // Update always reports true.
            return true;
        }

        public virtual void HandleAPressed(Collider a_collider, CollisionStruct collisionStruct)
        {
            // A jump is only attempted and its sound played when the collider stands on top.
            if (collisionStruct.Direction == ECollisionDirection.Down)
            {
                // The jump sound plays whenever the Down test passes, right after
                // TestAndHandleJump.
                a_collider.TestAndHandleJump();
                PlatformBaseAudio.Instance.PlaySoundEffect((int)PlatformBaseSounds.Jump);
            }
        }

        /// <summary>
        /// The analog overload ignores its value and does nothing.
        /// </summary>
        public virtual void HandleAPressed(Collider a_collider, CollisionStruct collisionStruct, float a_value)
        {
            return;
        }

        /// <summary>
        /// The A button is acted on only after it has been released and pressed again.
        /// </summary>
        public virtual bool OnlyResolveAButtonIfHasBeenReleased()
        {
            return true;
        }

        public void ExtractTextureCollisionData()
        {
            // This requires collisionTex to be set. The buffer holds one Color per texel, for
            // example 640*480 = 307200 entries.
            m_CollisionTextureData = new Color[m_CollisionTexture.Width * m_CollisionTexture.Height];
            m_CollisionTexture.GetData<Color>(m_CollisionTextureData);
        }
    }
}
