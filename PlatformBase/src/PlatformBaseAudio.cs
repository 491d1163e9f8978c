/*
 * Holds the game's single shared audio instance, which Initialize builds from two music assets and
 * three sound effects listed by content path; Instance stays null until Initialize runs.
 */
using Microsoft.Xna.Framework.Content;

namespace PlatformBase
{
    static public class PlatformBaseAudio
    {
        /* MUSICS */
        public static Base.AudioInst Instance;

        static string[] musicNames =
        {
 	        @"audio/waves/musics/win"
            , @"audio/waves/musics/demoOver"
        };

        static Base.DelaySoundName[] delaySoundNames =
        {
            new Base.DelaySoundName(0, @"audio/waves/sounds/hit"),
            new Base.DelaySoundName(0, @"audio/waves/sounds/jump"),
            new Base.DelaySoundName(0, @"audio/waves/sounds/springJump"),
        };

        public static void Initialize(ContentManager a_content)
        {
            Instance = new Base.AudioInst();
            Instance.Initialize(a_content, musicNames, delaySoundNames);
        }
    }
}
