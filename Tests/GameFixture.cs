using System;
using System.IO;
using System.Linq;
using Base;
using CastlePain;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The one game of the test process, started for one frame: it gives the GraphicsDevice,
    /// the content, the audio and the screen manager. Saves go to a folder of the test's own.
    /// </summary>
    public class GameFixture : IDisposable
    {
        public readonly CastlePainGameStateManagementGame Game;
        public readonly string StorageDir;

        public GameFixture()
        {
            StorageDir = Path.Combine(Path.GetTempPath(), "CastlePainTests" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable(Storage.StorageDirVariable, StorageDir);
            Game = new CastlePainGameStateManagementGame();
            Game.RunOneFrame();
        }

        public ContentManager Content
        {
            get { return Game.Content; }
        }

        public ScreenManager ScreenManager
        {
            get { return Game.Components.OfType<ScreenManager>().First(); }
        }

        public void Dispose()
        {
            Game.Dispose();

            if (Directory.Exists(StorageDir))
            {
                Directory.Delete(StorageDir, true);
            }
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }
}
