/*
 * Signal that carries one asset bundle download event to its listeners.
 */
using BravoNor.Common;
using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
    public class SendCopernicusAssetBundleDownloadEventSignal : Signal<CopernicusAssetBundleDownloadEvent>
    {

    }
}
