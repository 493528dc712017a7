/*
 * Lets the identity component start on its own. The command, bound to
 * StandaloneInitiateIdentityComponentSignal in BootstrapBinder, removes the wrapper's nexus status
 * update listener and then starts the identity flow through the injected IxlaRiaWrapper.
 */
using strange.extensions.signal.impl;
using UnityEngine;

namespace IxlaRia
{
    public class StandaloneInitiateIdentityComponentSignal : Signal
    {
        public StandaloneInitiateIdentityComponentSignal() : base()
        {
        }
    }

    public class StandaloneInitiateIdentityComponentCommand : strange.extensions.command.impl.Command
    {
        public StandaloneInitiateIdentityComponentCommand() : base()

        {
        }

        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper
        {
            get;
            set;
        }

        public override void Execute()
        {
            IxlaRiaWrapper.RemoveNexusStatusUpdateListener();
			IxlaRiaWrapper.StartIdentityFlow();
        }
    }
}
