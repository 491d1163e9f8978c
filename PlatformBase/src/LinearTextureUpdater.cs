/*
 * Plays a frame animation by adding each Update's elapsed milliseconds to a clock, wrapping it
 * once per full cycle and showing the frame at clock divided by frame length. OnLoop runs once per
 * wrap so subclasses can react to a finished cycle.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

using Base;

namespace PlatformBase
{
	public class LinearTextureUpdater : ITextureUpdater
	{
		Texture2D[] m_TexList;
		Texture2D m_CurrentTex;
        int m_frameLengthMs;
        int m_totalAnimationTime;
		int m_clock; 

        public LinearTextureUpdater(ContentManager content, string[] a_texNameList, int a_frameLengthMs, uint a_nbFrames)
		{
			m_clock = 0;
            m_frameLengthMs = a_frameLengthMs;

			// The array has a_nbFrames slots but only the given names are loaded; slots beyond
			// them stay null until FillWithSingleFrame copies a loaded frame into them.
			m_TexList = new Texture2D[a_nbFrames];
			for (int i = 0; i < a_texNameList.Length; i++)
			{
				m_TexList[i] = content.Load<Texture2D>( a_texNameList[i] );
			}
			
			m_CurrentTex = m_TexList[0];

            // Cycle length uses the slot count: 4 slots of 100 ms give 400 ms.
            m_totalAnimationTime = m_TexList.Length * m_frameLengthMs;
		}
		
		public void FillWithSingleFrame(uint textureIndex, int a_startIndex)
		{
			Texture2D texture = m_TexList[textureIndex];
			for (int i = a_startIndex; i < m_TexList.Length; i++)
			{
				m_TexList[i] = texture;
			}
		}
		
		public virtual Texture2D GetTexture()
		{
			return CurrentTex;
		}
		
		public virtual void SetTexture(Texture2D a_texture)
		{
			CurrentTex = a_texture;
		}
		
		public virtual bool Update(GameTime gameTime)
		{
			int ms = (int)gameTime.ElapsedGameTime.TotalMilliseconds;
			
			Clock += ms;

			// Looping rather than subtracting once lets a long frame wrap several cycles, calling
			// OnLoop for each; the > 0 test keeps a zero-length cycle from looping forever.
			while (m_totalAnimationTime > 0 && Clock >= m_totalAnimationTime)
			{
				Clock -= m_totalAnimationTime;
				OnLoop();
			}

            int frameIndex = Clock / m_frameLengthMs;
			m_CurrentTex = m_TexList[frameIndex];

			return true;
		}

        public virtual void OnLoop()
        {
        }
		
		public Texture2D[] TexList
		{
			get { return m_TexList; }
			set { m_TexList = value; }
		}
		
		public Texture2D CurrentTex
		{
			get { return m_CurrentTex; }
			set { m_CurrentTex = value; }
		}
		
		public int FrameLengthMs
		{
			get { return m_frameLengthMs; }
            set { m_frameLengthMs = value; }
		}
		
		public int Clock
		{
			get { return m_clock; }
			set { m_clock = value; }
		}
	}
}
