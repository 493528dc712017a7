/*
 * Dispatched after the manifest steps; bound to start the bundle download sequence.
 */
using strange.extensions.signal.impl;

namespace BravoNor.ContentDelivery
{
    public class ManifestDownloadCompleteSignal : Signal
    {
    }
}
