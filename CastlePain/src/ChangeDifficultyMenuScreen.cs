/*
 * Builds one icon entry per EGamerLevel, all sharing one selection texture. When an entry is
 * selected, it pushes the screen that m_nextScreen picks for the selecting player: gameplay at
 * that level, or that level's local or online score table from CastlePainStorage.Current.
 */
using System;
using Base;
using Highscores2;
using Microsoft.Xna.Framework.Graphics;

using i = Base.Base;

namespace CastlePain
{
    /// <summary>
    /// Easy, Medium and HardCore icons; the chosen difficulty starts a game or shows its local or
    /// online scores.
    /// </summary>
    public class ChangeDifficultyMenuScreen : MenuScreen
    {
        private static readonly string[] ms_iconNames = { "textures/menus/easy", "textures/menus/medium", "textures/menus/hardCore" };

        private EDifficultyMenuScreen m_nextScreen;

        public ChangeDifficultyMenuScreen(EDifficultyMenuScreen a_nextScreen, IMenuEntriesLayouter a_layouter) : base(a_layouter)
        {
            m_nextScreen = a_nextScreen;
        }

        public override void LoadContent()
        {
            Texture2D selectedTexture = Content.Load<Texture2D>(i.bg(60174577));

            foreach (EGamerLevel gamerLevel in Enum.GetValues(typeof(EGamerLevel)))
            {
                // The icon name is looked up by the level's integer value, so the levels must be
                // 0, 1 and 2, in the order of ms_iconNames.
                MenuEntryIcon entry = new MenuEntryIcon(Content.Load<Texture2D>(ms_iconNames[(int)gamerLevel]), selectedTexture);
                // The foreach variable is fresh on each pass, so every handler keeps its own
                // level.
                entry.Selected += delegate(object sender, PlayerIndexEventArgs e) { OnGamerLevelSelected(gamerLevel, e); };
                MenuEntries.Add(entry);
            }
        }

        private void OnGamerLevelSelected(EGamerLevel a_gamerLevel, PlayerIndexEventArgs e)
        {
            // Current stays null until Attach runs, and it is read before the mode is checked, so
            // even starting a game needs it.
            Highscores highscores = CastlePainStorage.Current.Scores;

            if (m_nextScreen == EDifficultyMenuScreen.Game)
            {
                ScreenManager.AddScreen(new GameplayScreen(a_gamerLevel), e.PlayerIndex);
            }
            else if (m_nextScreen == EDifficultyMenuScreen.LocalScores)
            {
                ScreenManager.AddScreen(new HighscoresScreen("Local scores: " + a_gamerLevel, highscores.GetLocalTable((int)a_gamerLevel)), e.PlayerIndex);
            }
            else
            {
                // Reached for any mode other than Game and LocalScores, such as the OnlineScores
                // mode that ArcadeMenuScreen uses.
                ScreenManager.AddScreen(new HighscoresScreen("Online scores: " + a_gamerLevel, highscores.GetOnlineTable((int)a_gamerLevel)), e.PlayerIndex);
            }
        }
    }
}
