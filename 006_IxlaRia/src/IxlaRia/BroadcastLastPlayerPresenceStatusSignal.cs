/*
 * Parameterless signal requesting a new broadcast of the stored player presence.
 */
using strange.extensions.signal.impl;

namespace IxlaRia {
    public class BroadcastLastPlayerPresenceStatusSignal : Signal { }
}
