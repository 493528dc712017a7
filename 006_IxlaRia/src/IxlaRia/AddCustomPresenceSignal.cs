/*
 * Signal carrying a single UserPresence payload to its listeners.
 */
using strange.extensions.signal.impl;

namespace IxlaRia {
    public class AddCustomPresenceSignal : Signal<UserPresence> {
    }
}
