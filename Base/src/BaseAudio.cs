using Microsoft.Xna.Framework.Media;

namespace Base
{
    /// <summary>
    /// Global audio entry point of the menus.
    /// </summary>
    public static class BaseAudio
    {
        /// <summary>
        /// The game's AudioInst, set by AudioInst.Initialize.
        /// </summary>
        public static AudioInst Instance;

        /// <summary>
        /// Music volume when the music is on.
        /// </summary>
        public static float MediaPlayerVolumeRecord = 1.0f;

        public static void SetMediaPlayerVolume(float a_volume)
        {
            MediaPlayer.Volume = a_volume;
        }
    }
}
