/*
 * Connects to the presence service, keeps the command retained until the callback, then dispatches
 * the connected or the failed signal depending on the result.
 */
using Carrot;
using strange.extensions.command.impl;

namespace IxlaRia {
    public class SetupPresenceServiceCommand : strange.extensions.command.impl.Command {
        [Inject]
        public new IxlaRiaWrapper IxlaRiaWrapper { get; set; }

        [Inject]
        public PresenceServiceConnectedSignal PresenceServiceConnected { get; set; }
        
        [Inject]
        public SetupPresenceServiceFailedSignal SetupPresenceFailed { get; set; }
        
        public override void Execute() {
            Retain();
            IxlaRiaWrapper.ConnectToPresenceService(PresenceConnectionCallback);
        }

        public void PresenceConnectionCallback(Carrot.Command command) {
            // Runs before the result check, so the status callbacks are set whether or not the
            // connection succeeded.
            IxlaRiaWrapper.SetPresenceStatusCallbacks();
            if (command.IsSuccess) {
                PresenceServiceConnected.Dispatch();
            } else {
                SetupPresenceFailed.Dispatch();
            }
            // Release follows either branch, so the command completes on success and on failure
            // alike.
            Release();
        }
    }
}
