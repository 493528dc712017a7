/*
 * Carries manifest download error arguments; the tracker reports them once per reset.
 */
using BravoNor.Common;
using strange.extensions.signal.impl;

namespace BravoNor.ContentDelivery
{
    public class ManifestDownloadErrorSignal : Signal<AssetBundleDownloadErrorEventArgs>
    {
    }
}
