using strange.extensions.signal.impl;

namespace BravoNor.Identity
{
    /// <summary>
    /// A signal without a payload; Dispatch takes no arguments.
    /// </summary>
    public class OnlineRequiredForServerSyncSignal : Signal { }
}
