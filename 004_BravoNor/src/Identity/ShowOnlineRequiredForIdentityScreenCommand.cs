/*
 * Opens the online-required-for-identity prefab as a blocking overlay screen by naming the
 * injected screen and adding its path.
 */
using BravoNor.Common;
using BravoNor.Application;

namespace BravoNor.Identity
{
    public class ShowOnlineRequiredForIdentityScreenCommand : HeroesCommand
    {
        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public PrefabListLoadableScreen Screen { private get; set; }

        public override void Execute()
        {
            Screen.Name = "OnlineRequiredForIdentity";
            Screen.PrefabPaths.Add("Bootstrap/OnlineRequiredForIdentity");

            ScreenLoader.OverlayScreenBlocking(Screen);
        }
    }
}
