using System;
using System.IO;
using Microsoft.Xna.Framework;

namespace Base
{
    /// <summary>
    /// Save file of a game, kept with System.IO in place of XNA's StorageDevice. The folder is
    /// the GAME_STORAGE_DIR environment variable when it is set, else the user's data folder.
    /// </summary>
    public class Storage
    {
        public const string StorageDirVariable = "GAME_STORAGE_DIR";

        private string m_fileName;

        /// <param name="a_game">Game whose exit saves the file when a_autosave is set.</param>
        /// <param name="a_fileName">Name of the save file in the folder.</param>
        public Storage(Game a_game, string a_fileName, bool a_autosave)
        {
            m_fileName = a_fileName;

            if (a_autosave)
            {
                a_game.Exiting += delegate { Save(); };
            }
        }

        public string FilePath
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable(StorageDirVariable);

                if (string.IsNullOrEmpty(folder))
                {
                    folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                        Path.GetFileNameWithoutExtension(m_fileName));
                }

                return Path.Combine(folder, m_fileName);
            }
        }

        public void Save()
        {
            string filePath = FilePath;
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));

            using (BinaryWriter writer = new BinaryWriter(File.Create(filePath)))
            {
                Write(writer);
            }
        }

        /// <returns>False when there is no save file yet.</returns>
        public bool Load()
        {
            string filePath = FilePath;

            if (!File.Exists(filePath))
            {
                return false;
            }

            using (BinaryReader reader = new BinaryReader(File.OpenRead(filePath)))
            {
                Read(reader);
            }

            return true;
        }

        /// <summary>
        /// Writes the saved data; subclasses say what is kept.
        /// </summary>
        protected virtual void Write(BinaryWriter a_writer)
        {
        }

        protected virtual void Read(BinaryReader a_reader)
        {
        }
    }
}
