/*
 * Starts loading store content early, but only for players who still need the store tutorial, by
 * dispatching the same signal StoreLoadableScreen sends on load.
 */
using BravoNor.Application;
using BravoNor.Common;

namespace BravoNor.Store {
    public class PreloadStoreDataForTutorialCommand : TimedCommand {
        // =====================================================================
        // Inject
        // =====================================================================
        [Inject]
        public RequestStoreContentSignal RequestStoreContentSignal { private get; set; }

        [Inject]
        public StoreTutorialModel StoreTutorialModel { private get; set; }
        // =====================================================================

        protected override void OnExecute()
        {
            // Players who have already seen the tutorial get no preload; their content is
            // requested when the store screen loads.
            if (StoreTutorialModel.NeedsToSeeStoreTutorial()) {
                RequestStoreContentSignal.Dispatch();
            }
        }
    }
}
