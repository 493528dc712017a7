/*
 * Re-sends the player's stored presence only when its status ID is set. With a null or empty
 * StatusID nothing is sent and the command completes at once.
 */
using Carrot;
using strange.extensions.command.impl;

namespace IxlaRia {
    public class BroadcastLastPlayerPresenceStatusCommand : strange.extensions.command.impl.Command {
        [Inject]
        public IxlaRiaUser IxlaRiaUser { get; set; }
        
        public override void Execute() {
            if (!string.IsNullOrEmpty(IxlaRiaUser.PlayerPresence.StatusID)) {
                // Retained only on the sending path, and released in the broadcast callback.
                Retain();
                
                string message = IxlaRiaUser.BuildUserPresenceMessage();
                IxlaRiaWrapper.Instance.BroadcastPlayerPresence(message, OnBroadcastPlayerPresenceCallback);
            }
        }

        private void OnBroadcastPlayerPresenceCallback(Carrot.Command command) {
            Release();
        }
    }
}
