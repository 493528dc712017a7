/*
 * Signal carrying download error arguments; the tracker reports them as failure events.
 */
using BravoNor.Common;
using strange.extensions.signal.impl;

namespace BravoNor.ContentDelivery
{
    public class AssetBundleDownloadFailedSignal : Signal<AssetBundleDownloadErrorEventArgs>
    {
    }
}
