/*
 * When executed, calls RetrySetupMessagingService on the injected BootstrapController.
 */
namespace IxlaRia
{
	using strange.extensions.command.api;
	using strange.extensions.command.impl;

	public class SetupMessagingServiceFailedCommand : Command 
	{
		[Inject]
		public BootstrapController Controller {get;set;}

		public override void Execute()
		{
			Controller.RetrySetupMessagingService();
		}
	}
}
