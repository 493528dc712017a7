/*
 * Re-runs only the manifest download steps, without the initial setup commands.
 */
using strange.extensions.signal.impl;

namespace BravoNor.ContentDelivery
{
    public class RetryManifestDownloadSignal : Signal
    {
    }
}
