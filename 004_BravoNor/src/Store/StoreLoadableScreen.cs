/*
 * Loadable store screen that hands its chosen tab to the PersistentStoreView prefab. Once loaded,
 * it requests store content, sends the ready notification, starts behavior tracking and strips the
 * tutorial prefab paths. ShowStoreCommand fills DefaultStoreTab, ScreenEntrySource and PrefabPaths
 * before the load.
 */
using System.Collections.Generic;
using UnityEngine;
using BravoNor.Common;
using BravoNor.Tutorial;
using BravoNor.CopernicusEvents;

namespace BravoNor.Store {
    public class StoreLoadableScreen : PrefabListLoadableScreen {
        // =====================================================================
        // Inject
        // =====================================================================
        [Inject]
        public RequestStoreContentSignal RequestStoreContentSignal { private get; set; }

        [Inject]
        public UIBehaviorProgressTracker UIBehaviorProgressTracker { private get; set; }
        // =====================================================================

        // =====================================================================
        // Public Fields 
        // =====================================================================
        public StoreTab DefaultStoreTab;

        public UIBehaviorEntrySource ScreenEntrySource;
        // =====================================================================

        protected override void PrefabInstantiated(string prefabPath, GameObject instantiatedObject) {
            PersistentStoreView view = instantiatedObject.GetComponent<PersistentStoreView>();
            // Prefabs without a PersistentStoreView are skipped.
            if (null != view) {
                view.DefaultStoreTab = DefaultStoreTab;
            }
        }

        public override void OnScreenLoaded() {
            RequestStoreContentSignal.Dispatch();
            SendScreenReadyNotification();
            StartTrackingUIBehavior();
            RemoveTutorialPrefabs();
        }

        void RemoveTutorialPrefabs() {
            // Removing the tutorial paths keeps a later load of this screen object from including
            // them, unless ShowStoreCommand adds them again.
            PrefabPaths.Remove("Prefabs/FTUE/CrazyDave");
            PrefabPaths.Remove("Prefabs/FTUE/StoreTutorial");
        }

        void StartTrackingUIBehavior() {
            // Gems is tracked as GemStore; Packs and Default are both tracked as CardStore.
            UIBehaviorProgressTracker.StartTracking(ScreenEntrySource, DefaultStoreTab == StoreTab.Gems ? UIBehaviorType.GemStore : UIBehaviorType.CardStore);
        }
    }
}
