using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.mediation.api;
using strange.extensions.signal.impl;
using UnityEngine;

namespace IxlaRia
{
    /// <summary>
    /// Finish step for the flow with social features off: no fetches or presence, only the flag
    /// clear and identity cache.
    /// </summary>
    public class BootstrapSocialDisabledDoneCommand : Command
    {
		public BootstrapSocialDisabledDoneCommand() 
		{
		}
		
		[Inject]
		public BootstrapController Controller
		{
			get;
			set;
		}

		
		[Inject]
		public CachePlayerIdentitySignal CachePlayerIdentitySignal
		{
			get;
			set;
		}

        //  This command is executed whenever the bootstrap process is completed. 
        public override void Execute()
		{
            Controller.OnBootstrapFlowComplete();

			// Cached in both finish paths so identity is available whether or not social is
			// enabled.
			CachePlayerIdentitySignal.Dispatch();
		}
    }
}
