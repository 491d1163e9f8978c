using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using PlatformBase;
using PlatformanceBase;

namespace CastlePain
{
    /// <summary>
    /// The player character. A hit costs a death and sends it back to the active checkpoint;
    /// being caught by the ghost ends the game once the death effect has played.
    /// </summary>
    public class Hero : HeroBase
    {
        private CheckPointManager m_checkPointManager;
        private Ghost m_ghost;
        private PlatformanceCompletionEnum m_completion;
        private int m_deaths;
        private TimeSpan m_playTime;

        public Hero(ContentManager content, string pictureName, string collisionName)
            : base(content, pictureName, collisionName)
        {
            m_completion = PlatformanceCompletionEnum.m_Creator.Create();
            m_deaths = 0;
            m_playTime = TimeSpan.Zero;
        }

        /// <summary>
        /// Hidden while a hit or death effect plays; further hits are ignored until it shows again.
        /// </summary>
        public override bool HandleHit(Collidable a_collidable)
        {
            if (!Visible)
            {
                return true;
            }

            ++m_deaths;
            PlatformBaseAudio.Instance.PlaySoundEffect((int)PlatformBaseSounds.Hit);
            PlayFx(CurrentHitFx);

            // The position is set while the updater is still active, since an inactive one
            // ignores it; HeroHitFxTextureUpdater reactivates it through OnHitFxLoop.
            Parent = null;
            LocalPosition = CurrentCheckPointManager.ActiveCheckPoint.LocalPosition;
            Stop();

            return false;
        }

        /// <summary>
        /// Caught by the ghost: the death effect plays where the hero was, and
        /// HeroDieFxTextureUpdater ends the game.
        /// </summary>
        public void Catch()
        {
            if (!Visible)
            {
                return;
            }

            PlayFx(CurrentDieFx);
            Stop();
        }

        private void PlayFx(Movable a_fx)
        {
            a_fx.LocalPosition = new Vector2(WorldPosition.X, WorldPosition.Y);
            a_fx.Visible = true;
        }

        private void Stop()
        {
            Visible = false;
            ResetSpeed();
            (PositionUpdater as GravityPositionUpdater).IsActive = false;
        }

        public CheckPointManager CurrentCheckPointManager
        {
            get { return m_checkPointManager; }
            set { m_checkPointManager = value; }
        }

        public Ghost CurrentGhost
        {
            get { return m_ghost; }
            set { m_ghost = value; }
        }

        public PlatformanceCompletionEnum Completion
        {
            get { return m_completion; }
            set { m_completion = value; }
        }

        public int Deaths
        {
            get { return m_deaths; }
        }

        public TimeSpan PlayTime
        {
            get { return m_playTime; }
            set { m_playTime = value; }
        }
    }
}
