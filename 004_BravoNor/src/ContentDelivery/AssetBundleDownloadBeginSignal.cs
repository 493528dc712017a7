/*
 * Signal with a payload, raised when asset bundle downloads begin; the tracker reads its args.
 */
using BravoNor.Application;
using strange.extensions.signal.impl;

namespace BravoNor.ContentDelivery
{
    public class AssetBundleDownloadBeginSignal : Signal<AssetBundleDownloadBeginArgs>
    {
    }
}
