/*
 * Resets the shared controller's retry delay and attempt count. The binder runs it first whenever
 * the social flow starts or a service reports connected, so each stage's retries begin again from
 * the initial delay.
 */
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.mediation.api;
using strange.extensions.signal.impl;
using UnityEngine;

namespace IxlaRia
{
    public class BootstrapComponentConnectedCommand : Command
    {
		public BootstrapComponentConnectedCommand() 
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
            Controller.ResetRetryDelayAndAttempts();
		}
    }
}
