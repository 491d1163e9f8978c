/*
 * Loads the textures named in the params and serves the first one as the current texture. Switch,
 * SetTexture and Update do nothing here, so the texture changes only when a subclass sets the
 * protected CurrentTex.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using PlatformBaseDataTypes;

namespace PlatformBase
{
    public class SwitchTextureUpdater : Base.ITextureUpdater, Base.IUpdatable
    {
        Texture2D[] m_TexFirstList;
        Texture2D m_CurrentTex;

        public SwitchTextureUpdater(ContentManager content, SwitchTextureUpdaterParams a_params)
        {
            m_TexFirstList = new Texture2D[a_params.TexNameFirstList.Length];
            for (int i = 0; i < a_params.TexNameFirstList.Length; ++i)
            {
                m_TexFirstList[i] = content.Load<Texture2D>(a_params.TexNameFirstList[i]);
            }
            // An empty name list makes this index throw, so at least one name is required.
            this.m_CurrentTex = m_TexFirstList[0];
        }

        public virtual void Switch()
        {
        }

        public virtual Texture2D GetTexture()
        {
            return this.CurrentTex;
        }

        public virtual void SetTexture(Texture2D a_texture)
        {
        }

        public Texture2D[] TexFirstList
        {
            get { return m_TexFirstList; }
            set { m_TexFirstList = value; }
        }
        protected Texture2D CurrentTex
        {
            get { return m_CurrentTex; }
            set { m_CurrentTex = value; }
        }

        public virtual bool Update(GameTime gameTime)
        {
            return true;
        }
    }
}
