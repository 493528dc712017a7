/*
 * Resets the ReconnectRTMComponentsController's retry delay and attempt count when executed.
 */
using strange.extensions.command.impl;

namespace IxlaRia {
    public class RTMComponentReconnectedCommand : Command {
        [Inject]
        public ReconnectRTMComponentsController ReconnectController { get; set; }
        
        public override void Execute() {
            ReconnectController.ResetRetryDelayAndAttempts();
        }
    }
}
