/*
 * Saves and loads the local score tables, one per EGamerLevel value, through the base Storage
 * file. Attach is the entry point: it builds the instance, loads any existing file, hands the same
 * Highscores object to a HighscoresSharing component, and publishes the instance through Current
 * for the menus.
 */
using System;
using System.IO;
using Base;
using Highscores2;
using Microsoft.Xna.Framework;

namespace CastlePain
{
    /// <summary>
    /// Save file of the castle: the local score table of each difficulty.
    /// </summary>
    public class CastlePainStorage : Storage
    {
        public const string FileName = "CastlePain.sav";

        private static CastlePainStorage ms_current;

        private Highscores m_highscores;

        public CastlePainStorage(Game a_game, bool a_autosave) : base(a_game, FileName, a_autosave)
        {
            m_highscores = new Highscores(Enum.GetValues(typeof(EGamerLevel)).Length);
        }

        /// <summary>
        /// Loads the game's save file and starts sharing its scores.
        /// </summary>
        public static Storage Attach(Game a_game, bool a_autosave)
        {
            ms_current = new CastlePainStorage(a_game, a_autosave);
            // The result is ignored: with no save file the tables stay as newly built. Loading
            // comes before the sharing component is added, so sharing starts from the saved
            // scores.
            ms_current.Load();
            a_game.Components.Add(new HighscoresSharing(a_game, ms_current.m_highscores));
            return ms_current;
        }

        public static CastlePainStorage Current
        {
            get { return ms_current; }
        }

        public Highscores Scores
        {
            get { return m_highscores; }
        }

        public void Record(int a_difficulty, Score a_score)
        {
            m_highscores.Record(a_difficulty, a_score);
        }

        protected override void Write(BinaryWriter a_writer)
        {
            m_highscores.WriteLocal(a_writer);
        }

        protected override void Read(BinaryReader a_reader)
        {
            m_highscores.ReadLocal(a_reader);
        }
    }
}
