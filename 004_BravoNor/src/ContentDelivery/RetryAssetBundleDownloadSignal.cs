/*
 * Re-runs bundle download and completion dispatch, skipping the manifest and setup steps.
 */
using strange.extensions.signal.impl;

namespace BravoNor.ContentDelivery
{
    public class RetryAssetBundleDownloadSignal : Signal
    {
    }
}
