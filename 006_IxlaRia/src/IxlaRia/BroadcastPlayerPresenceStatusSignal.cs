/*
 * Signal dispatching a single string argument to every registered listener.
 */
using strange.extensions.signal.impl;

namespace IxlaRia {
    public class BroadcastPlayerPresenceStatusSignal : Signal<string> { } // statusId
}
