/*
 * Asks the injected NimbleMessagingService to reconnect. Nothing is awaited, so the command
 * completes when Execute returns.
 */
using strange.extensions.command.impl;

namespace IxlaRia {
    public class ReconnectMessagingServiceCommand : Command {
        [Inject]
        public NimbleMessagingService MessagingService { get; set; }
        
        public override void Execute() {
            MessagingService.Reconnect();
        }
    }
}
