/*
 * Sets the zombie faction, its default deck and the next zombie progression. It then configures
 * the injected progression screen with the zombie headquarters prefab, a visible top HUD, PvE
 * presence and touch input, and loads it. The loading call depends on whether the zombie unlock
 * narrative is the top screen.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Decks;
using BravoNor.Engine;
using BravoNor.Game;
using BravoNor.Progression;
using BravoNor.Social;
using BravoNor.UI;

namespace BravoNor.HeadQuarters
{
    public class ShowZombieHeadQuartersCommand : HeroesCommand
    {
        [Inject] public ScreenLoader ScreenLoader { private get; set; }
        [Inject] public HeadQuartersViewLoadedSignal HeadQuartersViewLoadedSignal { private get; set; }
        [Inject] public ProgressionUtility ProgressionUtility { private get; set; }
        [Inject] public ProgressionLoadableScreen Screen { private get; set; }
        [Inject] public GameConfig GameConfig { private get; set; }
        [Inject] public SelectedDeckPersister SelectedDeckPersister { private get; set; }
        public override void Execute()
        {
            GameConfig.PlayerSelectionData.Faction = FactionType.Zombies;
            SelectedDeckPersister.SelectDefaultDeck(FactionType.Zombies);
            ProgressionUtility.SetGameConfigForNextZombieProgression();

            Screen.PrefabPaths.Add("Prefabs/UI/ZombieInHeadquartersScreen");

            Screen.OnVisibleSignal = HeadQuartersViewLoadedSignal;
            Screen.Name = "ZombieProgression";
            Screen.ScreenConfig = new ScreenConfig
            {
                HudConfig = TopHudConfig.VisibleConfig,
                Presence = HeroesPresenceKey.GamePve
            };            
            Screen.EnableTouchScript = true;

            // When the unlock narrative is on top, ReplaceScreenAsync is used instead of
            // ReplaceScreenAndMaintainAsync.
            if (ReplaceExistingScreen())
            {
                ScreenLoader.ReplaceScreenAsync(Screen);
            }
            else
            {
                ScreenLoader.ReplaceScreenAndMaintainAsync(Screen);
            }
        }

        /// <summary>
        /// True only when a top screen exists and is named ZombieHqUnlockNarrative, the name
        /// ShowZombieHqUnlockNarrativeCommand gives its narrative screen; a null top screen gives
        /// false.
        /// </summary>
        private bool ReplaceExistingScreen()
        {
            var topScreen = ScreenLoader.GetTopScreen();
            return null != topScreen && topScreen.Name == "ZombieHqUnlockNarrative";
        }
    }
}
