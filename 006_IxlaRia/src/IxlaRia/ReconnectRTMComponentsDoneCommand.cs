using strange.extensions.command.impl;

namespace IxlaRia {
    /// <summary>
    /// Runs after all components reconnect, then restores presence and subscriptions.
    /// </summary>
    public class ReconnectRTMComponentsDoneCommand : Command {
        [Inject]
        public ReconnectRTMComponentsController ReconnectController { get; set; }
        
        [Inject]
        public BroadcastLastPlayerPresenceStatusSignal BroadcastLastPlayerPresence { get; set; }
        
        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }
        
        public override void Execute() {
            ReconnectController.OnConnectionsRestored();
            // When the connections are restored successfully we should broadcast the currently active
            // user presence to avoid having offline users
            BroadcastLastPlayerPresence.Dispatch();
            // The null callback means the re-subscribe result is not awaited.
            IxlaRiaWrapper.ReSubscribeToFriendsPresence(null);
        }
    }
}
