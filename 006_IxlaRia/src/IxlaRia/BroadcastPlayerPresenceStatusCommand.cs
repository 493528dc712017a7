/*
 * Looks up the injected status ID in the presence map, stores the result as the player's presence
 * and broadcasts the message built from it. The command stays retained until the wrapper's
 * callback releases it.
 */
using Carrot;
using strange.extensions.command.impl;

namespace IxlaRia {
    public class BroadcastPlayerPresenceStatusCommand : strange.extensions.command.impl.Command {

        [Inject]
        public string PlayerPresenceStatus { get; set; }
        
        [Inject]
        public IxlaRiaUser IxlaRiaUser { get; set; }
        
        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

        [Inject]
        public UserPresenceMap UserPresenceMap { get; set; }

        public override void Execute() {
            // Retained before the asynchronous call, so Release in the callback always follows
            // this Retain.
            Retain();
            IxlaRiaUser.PlayerPresence = UserPresenceMap.Find(PlayerPresenceStatus);
            // Built only after PlayerPresence is assigned, so the message carries the new status.
            string message = IxlaRiaUser.BuildUserPresenceMessage();
            IxlaRiaWrapper.BroadcastPlayerPresence(message, OnBroadcastPlayerPresenceCallback);
            IxlaRiaWrapper.Cheat_UpdateUserDisplay();
        }
        
        private void OnBroadcastPlayerPresenceCallback(Carrot.Command command) {
            Release();
        }
    }
}
