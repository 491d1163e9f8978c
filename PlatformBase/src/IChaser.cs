/*
 * Moves a set of items along one precomputed path, each offset in time, so they follow one another
 * like a trail. The constructor runs the given position updater in 16 ms steps to bake positions
 * for the whole baking time. Initialize then allocates items through the overridable AllocateItem
 * and spreads their start times evenly. Each Update advances every item's clock, wraps it at the
 * baking time, hides an item for the frame in which it loops, and places it from the cache.
 * Initialize must run before Update, Draw, Unlock or OnVisibilityChanged, because all of them read
 * the item array.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Base;

namespace PlatformBase
{
    public class IChaser : Drawable
    {
        public const int PositionCacheDeltaTimeMs = 16;

        int m_bakingTimeMs;
        int m_nbItems;
        protected ChaserInfo[] m_chaserInfoArray;
        private Vector2[] m_positionCache;
        bool m_timeToReset = false;

        public IChaser(ContentManager a_content, IPositionUpdater a_positionUpdater, int a_bakingTimeMs, int a_nbItems, ITextureUpdater a_textureUpdater)
            :base(a_content, (string)null)
        {
            m_bakingTimeMs = a_bakingTimeMs;
            m_nbItems = a_nbItems;
            this.TextureUpdater = a_textureUpdater;
            this.BuildPositionCache(a_positionUpdater);
        }

        public void Initialize()
        {
            this.InitChaserInfoArray(m_nbItems);
        }

        public override void Lock(int a_poolIndex, int a_objectIndex)
        {
            base.Lock(a_poolIndex, a_objectIndex);
            // Flags the next Update to reset item time after this object is taken from a pool.
            m_timeToReset = true;
        }

        public override void Unlock()
        {
            // Each item is treated as a Clusterizable and taken out of its cluster before the base
            // unlock.
            for (int itemIndex = 0; itemIndex < m_chaserInfoArray.Length; ++itemIndex)
            {
                (m_chaserInfoArray[itemIndex].CurrentMovable as Clusterizable).RemoveFromCluster();
            }
            base.Unlock();
        }

        private void BuildPositionCache(IPositionUpdater a_positionUpdater)
        {
            // build the whole buffer with the IPositionUpdater

            int size = (m_bakingTimeMs/IChaser.PositionCacheDeltaTimeMs) + 1;
            // Size is the baking time divided by 16, plus one. Example: 1000 ms gives 62 + 1 = 63
            // entries. Entry i holds the position after (i+1)·16 ms, because the clock is advanced
            // before each sample.
            m_positionCache = new Vector2[size];
            TimeSpan deltaTime = TimeSpan.FromMilliseconds(IChaser.PositionCacheDeltaTimeMs);
            TimeSpan totalTime = TimeSpan.Zero;

            for (int i = 0; i < size; ++i)
            {
                totalTime += deltaTime;
                GameTime gameTime = new GameTime(totalTime, deltaTime);
                // The updater receives synthetic times starting at 16 ms, so the instance passed
                // in is advanced through the whole path and left in its final state.
                a_positionUpdater.Update(gameTime);
                m_positionCache[i] = a_positionUpdater.GetPosition();
            }
        }

        private void InitChaserInfoArray(int a_nbItems)
        {
            // Integer division: 1000 ms and 3 items give start times 0, 333 and 666 ms. Zero items
            // makes this division throw.
            int offsetMs = m_bakingTimeMs / a_nbItems;

            m_chaserInfoArray = new ChaserInfo[a_nbItems];
            for (int itemIndex = 0; itemIndex < a_nbItems; ++itemIndex)
            {
                m_chaserInfoArray[itemIndex] = new ChaserInfo(itemIndex * offsetMs, true, this.AllocateItem());
                // Every item shares the chaser's own texture updater.
                m_chaserInfoArray[itemIndex].CurrentMovable.TextureUpdater = this.TextureUpdater;
            }
        }

        public virtual Movable AllocateItem()
        {
            return null;
        }

        public virtual void OnLoop(ref ChaserInfo a_chaserInfo)
        {
        }

        public override void OnVisibilityChanged()
        {
            for (int itemIndex = 0; itemIndex < m_chaserInfoArray.Length; ++itemIndex)
            {
                ChaserInfo infos = m_chaserInfoArray[itemIndex];
                infos.CurrentMovable.Visible = this.Visible;
                infos.Visible = this.Visible;
            }
        }

        private void ComputePositionFromCache(int a_timeMs, ref Vector2 position)
        {
            // Truncates to a 16 ms slot: time 40 reads index 2. Time always stays below the baking
            // time, so the index stays within the cache.
            int cacheIndex = a_timeMs / IChaser.PositionCacheDeltaTimeMs;

            position = m_positionCache[cacheIndex];
        }

        public override bool Update(GameTime gameTime)
        {
            // Read once before the loop, because the flag is cleared inside it.
            int resetTimeMs = this.m_timeToReset ? (int)gameTime.TotalGameTime.TotalMilliseconds : 0;

            // update the position of each item 
            for (int itemIndex = 0; itemIndex < m_chaserInfoArray.Length; ++itemIndex)
            {
                ChaserInfo infos = m_chaserInfoArray[itemIndex];
                Movable item = infos.CurrentMovable;

                // The flag is cleared while handling the first item, so only item 0 gets the reset
                // time. The others keep their current times.
                if (this.m_timeToReset)
                {
                    this.m_timeToReset = false;
                    infos.TimeMs = resetTimeMs;
                }

                // update visible
                if ((item.Visible == false) && (infos.Visible == true))
                {
                    infos.CurrentMovable.Visible = true;
                }

                // update time
                int elapsedTime = (int)gameTime.ElapsedGameTime.TotalMilliseconds;
                // Example: baking time 1000, time 990, elapsed 20. The loop count goes from 0 to
                // 1, so OnLoop runs and the item is hidden for this frame, then its time wraps to
                // 10.
                int oldLoop = infos.TimeMs / m_bakingTimeMs;
                infos.TimeMs += elapsedTime;
                int newLoop = infos.TimeMs / m_bakingTimeMs;
                if (oldLoop != newLoop)
                {
                    this.OnLoop(ref infos);
                    item.Visible = false;
                }
                infos.TimeMs %= m_bakingTimeMs;

                // compute local position of each item
                Vector2 localPosition = Vector2.Zero;

                ComputePositionFromCache(infos.TimeMs, ref localPosition);

                // move the item
                item.LocalPosition = localPosition;
                item.Update(gameTime);
            }
            return true;
        }

        public override void Draw(SpriteBatch spriteBatch, DisplayWindow a_displayWindow)
        {
            // Draw all the items
            foreach (ChaserInfo infos in m_chaserInfoArray)
            {
                // Draws every item; whether a hidden one appears is up to Movable.Draw.
                infos.CurrentMovable.Draw(spriteBatch, a_displayWindow);
            }
        }
    }
}
