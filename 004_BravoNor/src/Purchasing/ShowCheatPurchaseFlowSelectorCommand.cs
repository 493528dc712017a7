/*
 * Shows the cheat purchase flow selector by adding its prefab path to the injected screen and
 * overlaying it asynchronously.
 */
using BravoNor.Application;
using BravoNor.Common;

namespace BravoNor.Purchasing
{
    public class ShowCheatPurchaseFlowSelectorCommand : HeroesCommand
    {
        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public PrefabListLoadableScreen Screen { private get; set; }


        public override void Execute()
        {
            // Appends to the screen's existing PrefabPaths list rather than replacing it.
            Screen.PrefabPaths.Add("Prefabs/UI/Store/CheatPurchaseFlowSelector");
            ScreenLoader.OverlayScreenAsync(Screen);
        }
    }
}
