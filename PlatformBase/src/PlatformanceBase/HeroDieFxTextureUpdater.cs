/*
 * An animation that ends the game when a cycle completes: at each wrap, if the effect is still
 * visible, it sets the hero's status to Over and hides the effect, so this happens once per
 * showing of the effect.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

using PlatformBase;
using Base;

namespace PlatformanceBase
{
    public class HeroDieFxTextureUpdater : LinearTextureUpdater
    {
        Drawable m_fx;
        HeroBase m_hero;

        public HeroDieFxTextureUpdater(ContentManager content, string[] a_texNameList, int a_rate, uint a_nbFrames, Drawable a_fx, HeroBase a_hero)
            : base(content, a_texNameList, a_rate, a_nbFrames)
        {
            m_fx = a_fx;
            m_hero = a_hero;
        }

        public override void OnLoop()
        {
            if (CurrentFx.Visible)
            {
                m_hero.GameStatus = EGameStatus.Over;
                CurrentFx.Visible = false;
            }
        }

        public Drawable CurrentFx
        {
            get { return m_fx; }
        }
    }
}
