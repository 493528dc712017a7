/*
 * Marks the bootstrap as in progress on the shared controller. It runs first in the
 * StartIdentityFlowSignal sequence, including when the controller's identity retry dispatches that
 * signal.
 */
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.mediation.api;
using strange.extensions.signal.impl;
using UnityEngine;

namespace IxlaRia
{
    public class BootstrapInitiateCommand : Command
    {
		public BootstrapInitiateCommand() 
		{
		}

		[Inject]
		public BootstrapController Controller
		{
			get;
			set;
		}

		public override void Execute()
		{
			Controller.InitiateBootstrapFlow();
		}
    }
}
