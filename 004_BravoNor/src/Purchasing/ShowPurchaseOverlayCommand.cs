/*
 * Overlays the store wait spinner as a screen named PurchaseOverlay, using the blocking overlay
 * call rather than the async call the other store commands use.
 */
using BravoNor.Application;
using BravoNor.Common;

namespace BravoNor.Purchasing
{
    public class ShowPurchaseOverlayCommand : HeroesCommand
    {
        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public PrefabListLoadableScreen Screen { private get; set; }


        public override void Execute()
        {
            Screen.PrefabPaths.Add("Prefabs/UI/Store/StoreWaitSpinner");
            Screen.Name = "PurchaseOverlay";

            ScreenLoader.OverlayScreenBlocking(Screen);
        }
    }
}
