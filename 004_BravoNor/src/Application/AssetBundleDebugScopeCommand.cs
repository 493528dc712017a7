/*
 * Debug menu scope command whose entries come from AssetBundleDebugEntrySetBuilder.BuildSet each
 * time BuildEntries runs.
 */
using BravoNor.Utilities;

namespace BravoNor.Application {
    public class AssetBundleDebugScopeCommand : AddDebugMenuScopeCommand {
        [Inject]
        public AssetBundleDebugEntrySetBuilder RelevantSet { private get; set; }

        protected override void BuildEntries() {
            Entries = RelevantSet.BuildSet();
        }
    }
}
