/*
 * Builds the debug-menu entries for asset bundles as a list of path and node pairs. One entry is a
 * toggle whose value changes are forwarded through AssetBundleDownloadDebugInfoSignal. The other
 * is a button that empties Unity's asset bundle cache and logs whether that worked. Each BuildSet
 * call creates fresh nodes and listeners.
 */
using System.Collections.Generic;
using UnityEngine;
using BravoNor.Utilities;
using BravoNor.ContentDelivery;
using BravoNor.Engine;

namespace BravoNor.Application {
    public class AssetBundleDebugEntrySetBuilder : DebugEntrySetBuilder {
        [Inject]
        public AssetBundleDownloadDebugInfoSignal DebugSignal { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        public List<KeyValuePair<string, DebugEntryNode>> BuildSet() {
            List<KeyValuePair<string, DebugEntryNode>> newScope = new List<KeyValuePair<string, DebugEntryNode>>();
            
            AddCheatEntries(newScope);

            return newScope;
        }

        void AddCheatEntries(List<KeyValuePair<string, DebugEntryNode>> targetSet) {
            var showDownloadInfo = new ToggleDebugEntryNode(false);
            // Dispatch receives every new toggle value, so the signal's listeners see each switch
            // on and off; the toggle starts off.
            showDownloadInfo.ValueChangedSignal.AddListener(DebugSignal.Dispatch);
            PushEntry(targetSet, "Asset Bundle/Show Download Info", showDownloadInfo);

            var cleanCache = new NotifierDebugEntryNode();
            cleanCache.Clicked.AddListener(CleanCache);
            PushEntry(targetSet, "Asset Bundle/Clean Cache", cleanCache);
        }

        void CleanCache() {
            bool success = Caching.CleanCache();
            // The result is only logged, as a warning on the ASSET_TASK channel.
            ChannelLogger.LogWarning("ASSET_TASK", $"Clean success: {success}");
        }

        static void PushEntry(ICollection<KeyValuePair<string, DebugEntryNode>> targetSet, string path, DebugEntryNode newNode) {
            targetSet.Add(new KeyValuePair<string, DebugEntryNode>(path, newNode));
        }
    }
}
