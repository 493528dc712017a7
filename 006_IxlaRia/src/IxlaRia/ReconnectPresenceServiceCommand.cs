/*
 * Reconnects to the presence service through the wrapper. On success it dispatches
 * PresenceServiceReconnectedSignal, and on failure it calls the reconnect controller's presence
 * retry. The command stays retained until the callback releases it.
 */
using Carrot;
using strange.extensions.command.impl;

namespace IxlaRia {
    public class ReconnectPresenceServiceCommand : strange.extensions.command.impl.Command {
        [Inject]
        public new IxlaRiaWrapper IxlaRiaWrapper { get; set; }
        
        [Inject]
        public PresenceServiceReconnectedSignal PresenceServiceReconnected { get; set; }
        
        [Inject]
        public ReconnectRTMComponentsController ReconnectComponentsController { get; set; }

        public override void Execute() {
            Retain();
            IxlaRiaWrapper.ReconnectToPresenceService(ReconnectCallback);
        }
        
        private void ReconnectCallback(Carrot.Command command) {
            if (command.IsSuccess) {
                PresenceServiceReconnected.Dispatch();
            } else {
                ReconnectComponentsController.RetryReconnectPresenceService();
            }
            // Release follows either branch, so the command completes on success and on failure
            // alike.
            Release();
        }
    }
}
