/*
 * Signal with no payload; the tracker takes a stopwatch snapshot and resets its error flag on it.
 */
using strange.extensions.signal.impl;

namespace BravoNor.ContentDelivery
{
    public class ManifestDownloadStartSignal : Signal
    {
    }
}
