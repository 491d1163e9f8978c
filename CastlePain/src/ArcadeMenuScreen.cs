/*
 * A menu with two entries: one opens the difficulty grid in online-scores mode for the player who
 * chose it, and the other is the music entry.
 */
using System;
using Base;
using Microsoft.Xna.Framework;

namespace CastlePain
{
    /// <summary>
    /// Online scores and the music switch.
    /// </summary>
    public class ArcadeMenuScreen : MenuScreen
    {
        public const int EntryPadding = 16;

        public ArcadeMenuScreen(IMenuEntriesLayouter a_layouter) : base(a_layouter)
        {
        }

        public override void LoadContent()
        {
            MenuEntryText onlineScoresEntry = new MenuEntryText("Online scores", ScreenManager.Font, EntryPadding);
            onlineScoresEntry.Selected += OnlineScoresEntrySelected;
            MenuEntries.Add(onlineScoresEntry);

            MenuEntries.Add(new MusicMenuEntry(ScreenManager.Font, EntryPadding));
        }

        private void OnlineScoresEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Three 170-pixel columns starting at (128, 72), so the three difficulty icons sit on
            // one row at x 128, 298 and 468.
            IMenuEntriesLayouter changeDifficultyLayouter = new GridMenuLayouter(3, 170, 170, new Vector2(128, 72));
            ScreenManager.AddScreen(new ChangeDifficultyMenuScreen(EDifficultyMenuScreen.OnlineScores, changeDifficultyLayouter), e.PlayerIndex);
        }
    }
}
