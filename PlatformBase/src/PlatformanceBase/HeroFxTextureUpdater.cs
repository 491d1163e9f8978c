/*
 * Frame animation for a hero effect drawable that hides the drawable each time the animation
 * loops, so one pass of frames is shown before the effect disappears; it also keeps the hero for
 * subclasses.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Base;
using PlatformBase;

namespace PlatformanceBase
{
    public class HeroFxTextureUpdater : LinearTextureUpdater
    {
        private Drawable m_fx;
        private HeroBase m_hero;

        public HeroFxTextureUpdater(ContentManager content, string[] a_texNameList, int a_rate, uint a_nbFrames, Drawable a_fx, HeroBase a_hero)
            :
            base(content, a_texNameList, a_rate, a_nbFrames)
        {
            m_fx = a_fx;
            m_hero = a_hero;
        }

        /// <summary>
        /// Base loop handling runs before hiding; the drawable stays hidden until other code sets
        /// it visible again.
        /// </summary>
        public override void OnLoop()
        {
            base.OnLoop();
            CurrentFx.Visible = false;
        }

        public Drawable CurrentFx
        {
            get { return m_fx; }
        }

        public HeroBase CurrentHero
        {
            get { return m_hero; }
        }
    }
}
