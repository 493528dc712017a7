/*
 * Signal with no payload for finished asset bundle downloads, bound as a cross-context singleton.
 */
using strange.extensions.signal.impl;

namespace BravoNor.ContentDelivery
{
    public class AssetBundleDownloadCompleteSignal : Signal
    {
    }
}
