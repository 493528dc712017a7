/*
 * Retries presence setup through ReconnectToPresenceService and reports the result with the
 * connected or setup-failed signal. It releases the retained command in the callback. Unlike
 * SetupPresenceServiceCommand, it does not call SetPresenceStatusCallbacks.
 */
using Carrot;
using strange.extensions.command.impl;

namespace IxlaRia {
    public class RetrySetupPresenceServiceCommand : strange.extensions.command.impl.Command {

        [Inject]
        public new IxlaRiaWrapper IxlaRiaWrapper { get; set; }

        [Inject]
        public PresenceServiceConnectedSignal PresenceServiceConnected { get; set; }

        [Inject]
        public SetupPresenceServiceFailedSignal PresenceServiceSetupFailed { get; set; }

        public override void Execute() {
            // This command is retained, because its result comes back after Execute has returned.
            Retain();
            IxlaRiaWrapper.ReconnectToPresenceService(PresenceConnectionCallback);
        }

        public void PresenceConnectionCallback(Carrot.Command command) {
            if (command.IsSuccess) {
                PresenceServiceConnected.Dispatch();
            } else {
                PresenceServiceSetupFailed.Dispatch();
            }
            Release();
        }
    }
}
