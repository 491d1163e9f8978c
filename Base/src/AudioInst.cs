using System;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;

namespace Base
{
    /// <summary>
    /// The game's musics and sound effects, played by index in the order they were given.
    /// </summary>
    public class AudioInst
    {
        private Song[] m_songs;
        private SoundEffect[] m_soundEffects;
        private int[] m_delaysMs;
        private long[] m_lastPlayMs;

        /// <summary>
        /// Loads the musics and sounds; this instance becomes BaseAudio.Instance.
        /// </summary>
        public void Initialize(ContentManager a_content, string[] a_musicNames, DelaySoundName[] a_delaySoundNames)
        {
            m_songs = new Song[a_musicNames.Length];
            for (int i = 0; i < a_musicNames.Length; ++i)
            {
                m_songs[i] = a_content.Load<Song>(a_musicNames[i]);
            }

            m_soundEffects = new SoundEffect[a_delaySoundNames.Length];
            m_delaysMs = new int[a_delaySoundNames.Length];
            m_lastPlayMs = new long[a_delaySoundNames.Length];
            for (int i = 0; i < a_delaySoundNames.Length; ++i)
            {
                m_soundEffects[i] = a_content.Load<SoundEffect>(a_delaySoundNames[i].Name);
                m_delaysMs[i] = a_delaySoundNames[i].DelayMs;
                m_lastPlayMs[i] = long.MinValue / 2;
            }

            BaseAudio.Instance = this;
        }

        /// <summary>
        /// Plays a music in a loop, in place of the current one.
        /// </summary>
        public void PlayMusic(int a_index)
        {
            MediaPlayer.IsRepeating = true;
            MediaPlayer.Play(m_songs[a_index]);
        }

        public void StopMusic()
        {
            MediaPlayer.Stop();
        }

        /// <summary>
        /// Plays a sound effect unless it was played less than its delay ago.
        /// </summary>
        /// <returns>Whether the sound was played.</returns>
        public bool PlaySoundEffect(int a_index)
        {
            long nowMs = Environment.TickCount64;

            if (nowMs - m_lastPlayMs[a_index] < m_delaysMs[a_index])
            {
                return false;
            }

            m_lastPlayMs[a_index] = nowMs;
            return m_soundEffects[a_index].Play();
        }
    }
}
