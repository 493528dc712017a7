/*
 * Opens the collection screen. It names the injected loadable screen, adds its prefab path, sets a
 * visible top HUD and collection presence, and gives the screen a card-screen config whose
 * controller type is CollectionScreenController. Plants is written both to the shared data
 * provider and to the config, so the provider and the controller's SelectedFaction start out
 * agreeing. ScreenLoader then swaps the screen in asynchronously.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.DeckEditor;
using BravoNor.Engine;
using BravoNor.Social;
using BravoNor.UI;

namespace BravoNor.CollectionScreen
{
    public class ShowCollectionScreenCommand : HeroesCommand
    {
        [Inject] public ScreenLoader ScreenLoader { private get; set; }
        [Inject] public DeckEditorLoadableScreen Screen { private get; set; }
        [Inject] public CollectionScreenDataProvider CollectionScreenDataProvider { private get; set; }

        public override void Execute()
        {
            Screen.Name = "CollectionScreen";
            Screen.PrefabPaths.Add("Prefabs/UI/CollectionScreen");
            Screen.ScreenConfig.HudConfig = TopHudConfig.VisibleConfig;
            Screen.ScreenConfig.Presence = HeroesPresenceKey.Collection;

            CollectionScreenDataProvider.Faction = FactionType.Plants;
            Screen.CardScreenConfig = new CardScreenConfig
            {
                DeckEditorControllerType = typeof (CollectionScreenController),
                HeroId = string.Empty,
                Faction = FactionType.Plants,
                DeckEditorDataProvider = CollectionScreenDataProvider
            };

            ScreenLoader.ReplaceScreenAndMaintainAsync(Screen);
        }
    }
}
