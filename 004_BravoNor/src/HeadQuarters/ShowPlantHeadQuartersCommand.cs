/*
 * Switches the player to the plants faction, selects its default deck and sets up the next plant
 * progression. It then configures the injected progression screen with the plant headquarters
 * prefab, a visible top HUD, PvE presence and touch input, and loads it in place of the current
 * screen.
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
    public class ShowPlantHeadQuartersCommand : HeroesCommand
    {
        [Inject] public ScreenLoader ScreenLoader { private get; set; }
        [Inject] public HeadQuartersViewLoadedSignal HeadQuartersViewLoadedSignal { private get; set; }
        [Inject] public SelectedDeckPersister SelectedDeckPersister { private get; set; }
        [Inject] public ProgressionUtility ProgressionUtility { private get; set; }
        [Inject] public ProgressionLoadableScreen Screen { private get; set; }
        [Inject] public GameConfig GameConfig { private get; set; }

        public override void Execute()
        {
            // Faction and deck are set before loading because ProgressionLoadableScreen reads the
            // selected deck id from GameConfig when the prefab is instantiated.
            GameConfig.PlayerSelectionData.Faction = FactionType.Plants;
            SelectedDeckPersister.SelectDefaultDeck(FactionType.Plants);
            ProgressionUtility.SetGameConfigForNextPlantProgression();
            
            // Adds to the screen's prefab list instead of replacing it.
            Screen.PrefabPaths.Add("Prefabs/UI/PlantInHeadquartersScreen");
            
            Screen.OnVisibleSignal = HeadQuartersViewLoadedSignal;
            Screen.Name = "PlantProgression";
            Screen.ScreenConfig = new ScreenConfig
            {
                HudConfig = TopHudConfig.VisibleConfig,
                Presence = HeroesPresenceKey.GamePve
            };
            Screen.EnableTouchScript = true;

            ScreenLoader.ReplaceScreenAndMaintainAsync(Screen);
        }
    }
}
