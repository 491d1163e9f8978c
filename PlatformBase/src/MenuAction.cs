/*
 * Callback a menu runs with an optional controlling player, the chosen item and the hero.
 */
using Microsoft.Xna.Framework;
using Base;

namespace PlatformBase
{
    public delegate void MenuAction(PlayerIndex? a_controllingPlayer, IDescriptible a_object, HeroBase a_hero);
}
