/*
 * Handles a failed presence setup by asking BootstrapController to retry it.
 */
using strange.extensions.command.impl;
using UnityEngine;

namespace IxlaRia {
    public class SetupPresenceServiceFailedCommand : Command {
        [Inject]
        public BootstrapController Controller { get; set; }

        public override void Execute() {
            Controller.RetrySetupPresenceService();
        }
    }
}
