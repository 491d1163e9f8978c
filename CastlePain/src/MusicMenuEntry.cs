/*
 * Text menu entry showing whether music is on or off and toggling it when selected. The state is
 * not stored: it is read back from MediaPlayer.Volume each time and written through BaseAudio.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

using Base;

using i = Base.Base;

namespace CastlePain
{
    public class MusicMenuEntry : MenuEntryText
    {
        public MusicMenuEntry(SpriteFont a_font, int a_entryPadding) : base(GetText(), a_font, a_entryPadding)
        {
            Selected += new EventHandler<PlayerIndexEventArgs>(MusicMenuEntry_Selected);
        }

        /// <summary>
        /// Hides the base GetText; it appends the enum name ("On" or "Off") to a fixed prefix.
        /// </summary>
        private static new string GetText()
        {
            return (i.bg(60166858) + CurrentVolume);
        }

        void MusicMenuEntry_Selected(object sender, PlayerIndexEventArgs e)
        {
            if (CurrentVolume == VolumeStates.Off)
            {
                CurrentVolume = VolumeStates.On;
            }
            else
            {
                CurrentVolume = VolumeStates.Off;
            }
            // The label is built once in the constructor, so it has to be rebuilt after each
            // toggle.
            Text = GetText();
        }

        public static VolumeStates CurrentVolume
        {
            get
            {
                // Any volume from 0 up to 0.000001 counts as Off, which absorbs float rounding
                // near zero.
                if (MediaPlayer.Volume >= 0 && MediaPlayer.Volume <= 0.000001f)
                {
                    return VolumeStates.Off;
                }
                else
                {
                    return VolumeStates.On;
                }
            }
            set
            {
                // Off (0) sets volume 0; On (1) restores BaseAudio.MediaPlayerVolumeRecord.
                BaseAudio.SetMediaPlayerVolume((int)value * BaseAudio.MediaPlayerVolumeRecord);
            }
        }
    }
}
