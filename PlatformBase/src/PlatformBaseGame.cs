/*
 * Game class that forwards its EFps value to the base game and, after base initialization, loads
 * the shared audio so PlatformBaseAudio.Instance is ready.
 */
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace PlatformBase
{
    public class PlatformBaseGame : GameStateManagementGame
    {
        public PlatformBaseGame(EFps a_ePhoneFps) : base(a_ePhoneFps)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();
            PlatformBaseAudio.Initialize(Content);
        }
    }
}
