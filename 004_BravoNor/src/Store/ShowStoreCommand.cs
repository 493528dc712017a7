/*
 * Opens the persistent store on a requested tab, or only switches tabs when the store is already
 * showing. Execute records the current top screen as the entry source and consults
 * PersistentStoreModel to avoid reloading. It then configures the injected StoreLoadableScreen
 * with prefabs, HUD settings and the entry source before loading it asynchronously. IsLoading is
 * set here and cleared by the store mediator once the view registers.
 */
using BravoNor.Application;
using BravoNor.Common;
using UnityEngine;
using BravoNor.CopernicusEvents;
using BravoNor.LocalDataStore;
using BravoNor.Utilities;
using BravoNor.UI;

namespace BravoNor.Store {
    public class ShowStoreCommand : HeroesCommand {
        // =====================================================================
        // Inject
        // =====================================================================
        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public StoreTab StoreTab { private get; set; }

        [Inject]
        public StoreTutorialModel StoreTutorialModel { private get; set; }

        [Inject]
        public StoreLoadableScreen Screen { private get; set; }

        [Inject]
        public PersistentStoreModel PersistentStoreModel { private get; set; }

        [Inject]
        public ShowStoreTabSignal ShowStoreTabSignal { private get; set; }

        [Inject]
        public LocalDataProvider LocalDataProvider { private get; set; }
        // =====================================================================
        // =====================================================================
        // Public Methods
        // =====================================================================
        public override void Execute() {
            // Read before any load, so the entry source names the screen the player came from
            // rather than the store.
            string screenTransitioningFrom = ScreenLoader.GetTopScreen().Name;
            LocalDataProvider.GetLocalData().StoreEntrySource = screenTransitioningFrom;
            
            // if store is visible, we just need to transition to the appropriate tab.
            // since we don't control when the screen shows, we need to fire a signal
            // to open the correct tab.
            if (PersistentStoreModel.PersistentStoreVisible) {
                ShowStoreTabSignal.Dispatch(StoreTab);
                return;
            }

            // if we've already requested that we load the store,
            // ignore this call
            if (PersistentStoreModel.IsLoading) {
                return;
            }

            // Set before TryAddStoreTutorial so that the tutorial can override it with Packs.
            Screen.DefaultStoreTab = StoreTab;
            Screen.PrefabPaths.Add("Prefabs/UI/Store/PersistentStore");
            TryAddStoreTutorial(Screen);
            Screen.Name = "PersistentStore";
            // The HUD shows the gem and silver counts but hides chat, the quests marker and the
            // settings button.
            Screen.ScreenConfig = new ScreenConfig {
                HudConfig = new TopHudConfig {
                    ShowChatIcon = false,
                    ShowGemCount = true,
                    ShowSilverCount = true,
                    ShowQuestsMarker = false,
                    ShowSettingsButton = false
                },
                UseFade = true,
                Presence = Social.HeroesPresenceKey.Store
            };
            // The same screen name also decides, below, whether the store replaces or overlays
            // that screen.
            Screen.ScreenEntrySource = new UIBehaviorEntrySourceDecider().GetEntrySource(screenTransitioningFrom);
            
            // Set before the async call, so any ShowStoreCommand that arrives during the load hits
            // the early return above.
            PersistentStoreModel.IsLoading = true;
            if (screenTransitioningFrom == "LandingScreenStoreTutorial") {
                ScreenLoader.ReplaceScreenAsync(Screen); // replace tutorial
            }
            else {
                ScreenLoader.OverlayScreenAsync(Screen); // overlay store
            }
        }

        void TryAddStoreTutorial(StoreLoadableScreen screen) {
            // Without the tutorial, the screen keeps only the store prefab and the requested tab.
            if (!StoreTutorialModel.ShouldShowStoreTutorial()) {
                return;
            }
            screen.DefaultStoreTab = StoreTab.Packs; // force the tutorial on the Packs tab
            // StoreLoadableScreen removes both tutorial paths again once the screen has loaded.
            screen.PrefabPaths.Add("Prefabs/FTUE/CrazyDave");
            screen.PrefabPaths.Add("Prefabs/FTUE/StoreTutorial");
        }
        // =====================================================================
    }
}
