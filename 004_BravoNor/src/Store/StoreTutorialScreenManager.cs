/*
 * Opens the landing-screen store tutorial as an overlay. It overrides the top HUD to block
 * interaction and show only the currency counts, then disables the top screen. It fills the
 * injected screen description with two prefab paths and dispatches the injected start signal once
 * the overlay transition completes.
 */
using BravoNor.Common;
using BravoNor.UI;

namespace BravoNor.Store
{
    public class StoreTutorialScreenManager {
        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }
        [Inject]
        public PrefabListLoadableScreen PrefabListLoadableScreen {private get; set;}
        [Inject]
        public LandingScreenStoreTutorialStartSignal ScreenLoadFinishedSignal { private get; set; }
        [Inject]
        public OverrideTopHudConfigSignal OverrideTopHudConfigSignal { private get; set; }

        public virtual void ShowLandingScreenTutorial () {
            ShowStoreTutorialHud();
            ScreenLoader.DisableInteractionOnTopScreen();
            LoadableScreen screen = CreateLoadableScreenForLandingScreenStoreTutorial();
            // Subscribed with AddOnce before the overlay starts, so only the next completed
            // transition fires the start signal.
            ScreenLoader.OnTransitionCompleteSignal.AddOnce(ScreenLoadFinishedSignal.Dispatch);
            ScreenLoader.OverlayScreenAsync(screen);
        }

        private void ShowStoreTutorialHud() {
            TopHudConfig topHudConfig = new TopHudConfig {
                DisallowInteraction = true,
                ShowGemCount = true,
                ShowSilverCount = true,
                ShowQuestsMarker = false,
                ShowChatIcon = false,
                ShowSettingsButton = false
            };
            OverrideTopHudConfigSignal.Dispatch(topHudConfig);
        }

        private LoadableScreen CreateLoadableScreenForLandingScreenStoreTutorial()
        {
            PrefabListLoadableScreen.Name = "LandingScreenStoreTutorial";
            // The injected screen object is reused, so clearing stops paths from earlier calls
            // from piling up.
            PrefabListLoadableScreen.PrefabPaths.Clear();
            PrefabListLoadableScreen.PrefabPaths.Add("Prefabs/FTUE/LandingScreenStoreTutorial");
            PrefabListLoadableScreen.PrefabPaths.Add("Prefabs/FTUE/CrazyDaveLandingScreenStoreTutorial");
            return PrefabListLoadableScreen;
        }
    }
}
