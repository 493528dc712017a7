/*
 * Adds the injected UserPresence to the shared UserPresenceMap when executed, registering one
 * custom presence entry.
 */
using strange.extensions.command.impl;

namespace IxlaRia {
    public class AddCustomPresenceCommand : Command {
        [Inject]
        public UserPresence PresenceMeaning { get; set; }
        
        [Inject]
        public UserPresenceMap UserPresenceMap { get; set; }
        
        public override void Execute() {
            UserPresenceMap.Add(PresenceMeaning);
        }
    }
}
