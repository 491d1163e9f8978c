/*
 * Hit effect animation that, after hiding the effect on each loop, tells the hero so it can become
 * visible and resume its gravity updater.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Base;
using PlatformBase;

namespace PlatformanceBase
{
    public class HeroHitFxTextureUpdater : HeroFxTextureUpdater
    {
        public HeroHitFxTextureUpdater(ContentManager content, string[] a_texNameList, int a_rate, uint a_nbFrames, Drawable a_fx, HeroBase a_hero)
            :
            base(content, a_texNameList, a_rate, a_nbFrames, a_fx, a_hero)
        {
        }

        /// <summary>
        /// The effect is hidden by the base call before the hero reacts.
        /// </summary>
        public override void OnLoop()
        {
            base.OnLoop();
            CurrentHero.OnHitFxLoop();
        }
    }
}
