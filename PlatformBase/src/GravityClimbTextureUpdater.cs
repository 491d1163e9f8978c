/*
 * Picks a sprite for a gravity-driven character on each update and records the matching state. The
 * choice comes from the speed and position of the GravityPositionUpdater attached to its collider.
 * Checks run in a fixed order: upward speed gives jumping, downward speed gives diving, horizontal
 * speed gives running, climbing gives the climb frames, and anything else gives idle. Run and
 * climb animations alternate between two textures every 7 pixels of travel, so the frame follows
 * distance moved rather than time. Only the longer constructor loads the climb textures.
 */
using System;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace PlatformBase
{
    public class GravityClimbTextureUpdater : Base.ITextureUpdater, Base.IUpdatable
    {
        Collider m_collider;
        PossibleStates m_currentState;
        Texture2D m_texRun01;
        Texture2D m_texRun02;
        Texture2D m_texJumping;
        Texture2D m_texDiving;
        Texture2D m_texIdle;
        Texture2D m_texClimb01;
        Texture2D m_texClimb02;
        Texture2D m_CurrentTex;

        /// <summary>
        /// Loads five textures from the content manager and starts on the idle one. The climb
        /// textures stay null until they are set through TexClimb01 or TexClimb02.
        /// </summary>
        public GravityClimbTextureUpdater(Collider a_collider, ContentManager content, String a_texIdleName, String a_texRun01Name, String a_texRun02Name, String a_texJumpName, String a_texDiveName)
        {
            this.m_collider = a_collider;

            this.m_texIdle = content.Load<Texture2D>(a_texIdleName);
            this.m_texRun01 = content.Load<Texture2D>(a_texRun01Name);
            this.m_texRun02 = content.Load<Texture2D>(a_texRun02Name);
            this.m_texJumping = content.Load<Texture2D>(a_texJumpName);
            this.m_texDiving = content.Load<Texture2D>(a_texDiveName);
            this.m_texClimb01 = null;
            this.m_texClimb02 = null;
            this.m_CurrentTex = m_texIdle;
        }

        /// <summary>
        /// Chains to the shorter constructor, then loads the two climb frames.
        /// </summary>
        public GravityClimbTextureUpdater(Collider a_collider, 
                ContentManager content, String a_texIdleName, String a_texRun01Name, String a_texRun02Name, String a_texJumpName, String a_texDiveName,
                String a_texClimb01Name, String a_texClimb02Name)
            : this(a_collider, content, a_texIdleName, a_texRun01Name, a_texRun02Name, a_texJumpName, a_texDiveName) 
        {
            this.m_texClimb01 = content.Load<Texture2D>(a_texClimb01Name);
            this.m_texClimb02 = content.Load<Texture2D>(a_texClimb02Name);
        }

        public virtual Texture2D GetTexture()
        {
            return CurrentTex;
        }
        public virtual void SetTexture(Texture2D a_texture)
        {
        }

        public Collider AttachedCollider
        {
            get { return m_collider; }
        }


        public PossibleStates CurrentState
        {
            get { return m_currentState; }
            set { m_currentState = value; }
        }

        public Texture2D TexRun01
        {
            get { return m_texRun01; }
            set { m_texRun01 = value; }
        }

        public Texture2D TexRun02
        {
            get { return m_texRun02; }
            set { m_texRun02 = value; }
        }

        public Texture2D TexJumping
        {
            get { return m_texJumping; }
            set { m_texJumping = value; }
        }

        public Texture2D TexDiving
        {
            get { return m_texDiving; }
            set { m_texDiving = value; }
        }

        public Texture2D TexIdle
        {
            get { return m_texIdle; }
            set { m_texIdle = value; }
        }

        public Texture2D TexClimb01
        {
            get { return m_texClimb01; }
            set { m_texClimb01 = value; }
        }
        public Texture2D TexClimb02
        {
            get { return m_texClimb02; }
            set { m_texClimb02 = value; }
        }
        public Texture2D CurrentTex
        {
            get { return m_CurrentTex; }
            set { m_CurrentTex = value; }
        }

        public virtual bool Update(GameTime gameTime)
        {
            // Expects the collider's position updater to be a GravityPositionUpdater; the as-cast
            // yields null for any other kind.
            GravityPositionUpdater gravityMover = this.AttachedCollider.PositionUpdater as GravityPositionUpdater;
            // Negative Y speed means upward here. The thresholds are asymmetric, so a slight
            // upward speed between -0.2 and 0 falls through to the horizontal checks.
            if (gravityMover.Speed.Y < -0.2f)
            {
                this.CurrentTex = TexJumping;
                this.CurrentState = PossibleStates.Jumping;
                return true;
            }

            if (gravityMover.Speed.Y > 0.05f)
            {
                this.CurrentTex = TexDiving;
                this.CurrentState = PossibleStates.Diving;
                return true;
            }

            // Jumping and diving are checked first, so a character moving sideways in the air
            // shows the air texture, not the run frames.
            if ((gravityMover.Speed.X > 0.05f) || (gravityMover.Speed.X < -0.05f))
            {
                int pixelsPerFrame = 7;
                // Example: X = 20 gives 20/7 = 2, which is even, so TexRun02; X = 10 gives 1,
                // which is odd, so TexRun01. For negative X the cast truncates toward zero and %
                // keeps the sign, so X = -10 gives -1, which is not > 0, so TexRun02.
                if ((int)(gravityMover.Position.X / pixelsPerFrame) % 2 > 0)
                {
                    this.CurrentTex = TexRun01;
                }
                else
                {
                    this.CurrentTex = TexRun02;
                }
                this.CurrentState = PossibleStates.Moving;
                return true;
            }

            // Reached only when Y speed is between -0.2 and 0.05 and X speed is within ±0.05, so
            // the climb frames show only when the character is nearly still.
            if (gravityMover.IsClimbing())
            {
                int pixelsPerFrame = 7;
                // Uses the same 7-pixel alternation as running, applied to vertical position.
                if ((int)(gravityMover.Position.Y / pixelsPerFrame) % 2 > 0)
                {
                    this.CurrentTex = TexClimb01;
                }
                else
                {
                    this.CurrentTex = TexClimb02;
                }
                this.CurrentState = PossibleStates.Climbing;
                return true;
            }
            
            this.CurrentTex = TexIdle;
            this.CurrentState = PossibleStates.Idle;
            return true;
        }
    }
}
