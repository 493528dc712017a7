/*
 * Asks the reconnect controller to retry connecting the messaging service; the command completes
 * when that call returns.
 */
using strange.extensions.command.impl;

namespace IxlaRia {
    public class RetryReconnectMessagingServiceCommand : Command {
        [Inject]
        public ReconnectRTMComponentsController ReconnectController { get; set; }

        public override void Execute() {
            ReconnectController.RetryReconnectToMessagingService();
        }
    }
}
