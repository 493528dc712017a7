using strange.extensions.signal.impl;

namespace BravoNor.NetworkRequest
{
    /// <summary>
    /// A signal without a payload; Dispatch takes no arguments.
    /// </summary>
    public class ShowNetworkRequestSpinnerSignal : Signal { }
}
