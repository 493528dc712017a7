using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
    // Parameters: the total number of downloaded bundles | the total number of download bytes
    public class AllAssetBundleDownloadsFinishedSignal : Signal<int, long> {}
}
