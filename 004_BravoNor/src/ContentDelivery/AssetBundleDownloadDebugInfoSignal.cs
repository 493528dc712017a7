/*
 * Signal carrying a single bool, bound as a cross-context singleton.
 */
using strange.extensions.signal.impl;

namespace BravoNor.ContentDelivery
{
    public class AssetBundleDownloadDebugInfoSignal : Signal<bool>
    {
    }
}
