/*
 * Command that opens the card inspection overlay. It fills the injected screen request with the
 * overlay prefab, a name, the injected config and a fade with the top HUD hidden, then hands it to
 * ScreenLoader as an overlay.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.UI;

namespace BravoNor.CardInspection
{
    public class ShowCardInspectionOverlayCommand : HeroesCommand
    {
        [Inject] public CardInspectionOverlayConfig Config { private get; set; }
        [Inject] public ScreenLoader ScreenLoader { private get; set; }
        [Inject] public CardInspectionOverlayLoadableScreenRequest Screen { private get; set; }

        public override void Execute()
        {
            Screen.PrefabPaths.Add("Prefabs/UI/CardInspectionOverlay");
            Screen.Name = "CardInspectionOverlay";
            // PrefabInstantiated passes this config on to the overlay view once the prefab exists.
            Screen.Config = Config;
            Screen.ScreenConfig = new ScreenConfig
            {
                HudConfig = TopHudConfig.HiddenConfig,
                UseFade = true
            };
            ScreenLoader.OverlayScreenBlocking(Screen);
        }
    }
}
