/*
 * Opens the online-required-for-reconciliation prefab as a blocking overlay screen by setting the
 * injected screen's name and prefab path.
 */
using BravoNor.Common;
using BravoNor.Application;

namespace BravoNor.Identity
{
    public class ShowOnlineRequiredForIdentityReconciliationCommand : HeroesCommand
    {
        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public PrefabListLoadableScreen Screen { private get; set; }

        public override void Execute()
        {
            Screen.Name = "OnlineRequiredForIdentityReconciliation";
            Screen.PrefabPaths.Add("Social/Prefabs/OnlineRequiredForIdentityReconciliation");

            ScreenLoader.OverlayScreenBlocking(Screen);
        }
    }
}
