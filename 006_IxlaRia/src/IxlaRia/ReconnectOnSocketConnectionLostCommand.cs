/*
 * Forwards to the reconnect controller's OnSocketConnectionLost only when AntConfig enables the
 * social system; otherwise nothing happens.
 */
using strange.extensions.command.api;
using strange.extensions.command.impl;

namespace IxlaRia {
    public class ReconnectOnSocketConnectionLostCommand : Command {
        [Inject]
        public ReconnectRTMComponentsController ReconnectComponentsController { get; set; }

        [Inject]
        public AntConfig AntConfig { get; set; }
        
        public override void Execute() {
            if (AntConfig.SocialSystemEnabled) {
                ReconnectComponentsController.OnSocketConnectionLost();
            }
        }
    }
}
