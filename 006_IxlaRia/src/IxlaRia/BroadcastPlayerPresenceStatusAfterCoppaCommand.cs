/*
 * Resets the player's presence to the standard Online entry from the map and broadcasts it. No
 * callback is passed, so nothing is awaited and the command completes when Execute returns.
 */
using strange.extensions.command.impl;

namespace IxlaRia {
    public class BroadcastPlayerPresenceStatusAfterCoppaCommand : Command {
        [Inject]
        public IxlaRiaUser IxlaRiaUser { get; set; }

        [Inject]
        public new IxlaRiaWrapper IxlaRiaWrapper { get; set; }

        [Inject]
        public UserPresenceMap UserPresenceMap { get; set; }

        public override void Execute() {
        // Set the status to something that is working
            IxlaRiaUser.PlayerPresence = UserPresenceMap.Find(UserPresenceStandardStatusID.Online);
            // Built after the assignment above, so the message reflects the Online entry.
            string presenceMessage = IxlaRiaUser.BuildUserPresenceMessage();
            IxlaRiaWrapper.BroadcastPlayerPresence(presenceMessage, null);
        }
    }
}
