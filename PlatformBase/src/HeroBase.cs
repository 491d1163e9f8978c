/*
 * Player character as a collider driven by a gravity position updater: jumps and speed injections
 * add to that updater's speed, and a looping hit effect animation brings the hero back by
 * reactivating the updater and visibility. Game status and the current hit and die effects are
 * stored here for other code to read and set.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;


namespace PlatformBase
{
    public class HeroBase : Collider, Base.IUpdatable
    {
        #region Fields
        private float m_jumpSpeed;
        private EGameStatus m_gameStatus;
        private Movable m_hitFx;
        private Movable m_dieFx;
        #endregion
        

        #region Constructors
        public HeroBase(ContentManager content, string pictureName, string collisionName)
            :
            base(content, pictureName, collisionName, "")
        {
            // Default jump strength; a normal jump adds twice this, 7.6, upward.
            m_jumpSpeed = 3.8f;
            m_gameStatus = EGameStatus.Running;
        }
        #endregion

        #region Properties
        public float JumpSpeed
        {
            get { return m_jumpSpeed; }
            set { m_jumpSpeed = value; }
        }

        public EGameStatus GameStatus
        {
            get { return m_gameStatus; }
            set { m_gameStatus = value; }
        }

        public Movable CurrentHitFx
        {
            get { return m_hitFx; }
            set { m_hitFx = value; }
        }

        public Movable CurrentDieFx
        {
            get { return m_dieFx; }
            set { m_dieFx = value; }
        }
        #endregion


        #region Methods

        /// <summary>
        /// A jump is allowed only while vertical speed is zero or downward. The impulse is added,
        /// not assigned, so a hero falling at SpeedY 1.0 ends at 1.0 - 7.6 = -6.6.
        /// </summary>
        public override bool TestAndHandleJump()
        {
            GravityPositionUpdater positionUpdater = PositionUpdater as GravityPositionUpdater;
            if (positionUpdater.SpeedY >= 0)
            {
                positionUpdater.SpeedY += -2 * JumpSpeed;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same gate as TestAndHandleJump, but the caller supplies the vertical impulse to add.
        /// </summary>
        public override bool TestAndHandleBigJump(float a_injectedVerticalSpeed)
        {
            GravityPositionUpdater positionUpdater = PositionUpdater as GravityPositionUpdater;
            if (positionUpdater.SpeedY >= 0)
            {
                positionUpdater.SpeedY += a_injectedVerticalSpeed;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds to both speed components with no gate, unlike the jumps.
        /// </summary>
        public override void HandleSpeedInjection(Vector2 a_injectedSpeed)
        {
            GravityPositionUpdater positionUpdater = PositionUpdater as GravityPositionUpdater;
            positionUpdater.SpeedX += a_injectedSpeed.X;
            positionUpdater.SpeedY += a_injectedSpeed.Y;
        }

        /// <summary>
        /// Base handling runs first, then the gravity updater gets the same input; the direct cast
        /// needs PositionUpdater to be a GravityPositionUpdater.
        /// </summary>
        public override void HandleEntry(float a_moveX, float a_moveY, float a_gameTimeDelta)
        {
            base.HandleEntry(a_moveX, a_moveY, a_gameTimeDelta);

            GravityPositionUpdater gpu = (GravityPositionUpdater)PositionUpdater;
            gpu.HandleEntry(a_moveX, a_moveY, a_gameTimeDelta);
        }

        /// <summary>
        /// Called by HeroHitFxTextureUpdater each time the hit animation loops; if the gravity
        /// updater is inactive it makes the hero visible and reactivates it, otherwise it does
        /// nothing.
        /// </summary>
        public void OnHitFxLoop()
        {
            GravityPositionUpdater positionUpdater = PositionUpdater as GravityPositionUpdater;
            if (!positionUpdater.IsActive)
            {
                Visible = true;
                positionUpdater.IsActive = true;
            }
        }

        /// <summary>
        /// Does nothing when the position updater is not a GravityPositionUpdater.
        /// </summary>
        public void ResetSpeed()
        {
            GravityPositionUpdater positionUpdater = PositionUpdater as GravityPositionUpdater;
            if (positionUpdater != null)
            {
                positionUpdater.Speed = Vector2.Zero;
            }
        }
        #endregion 
    }
}
