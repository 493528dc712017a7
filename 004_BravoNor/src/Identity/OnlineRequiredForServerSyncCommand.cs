using BravoNor.Application;
using BravoNor.Common;

namespace BravoNor.Identity
{
    /// <summary>
    /// Shows a blocking overlay telling the player that saving their data to the server needs a
    /// connection; the sync coordinator retries on its next SyncData.
    /// </summary>
    public class OnlineRequiredForServerSyncCommand : HeroesCommand
    {
        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public PrefabListLoadableScreen Screen { private get; set; }

        public override void Execute()
        {
            Screen.Name = "OnlineRequiredForServerSync";
            Screen.PrefabPaths.Add("Bootstrap/OnlineRequiredForServerSync");

            ScreenLoader.OverlayScreenBlocking(Screen);
        }
    }
}
