/*
 * Retries the messaging connection through RetryConnect, which does nothing when the service
 * already reports connected.
 */
namespace IxlaRia
{
	using strange.extensions.command.api;
	using strange.extensions.command.impl;

	public class RetrySetupMessagingServiceComand : Command 
	{
		[Inject]
		public NimbleMessagingService MessagingService {get;set;}

		public override void Execute()
		{
			MessagingService.RetryConnect();
		}
	}
}
