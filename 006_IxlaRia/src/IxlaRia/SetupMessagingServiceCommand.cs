/*
 * Starts the messaging connection through Connect, which does nothing when the service already
 * reports connected.
 */
namespace IxlaRia
{
	using strange.extensions.command.api;
	using strange.extensions.command.impl;

	public class SetupMessagingServiceCommand : Command 
	{
		[Inject]
		public NimbleMessagingService MessagingService {get;set;}

		public override void Execute()
		{
			MessagingService.Connect();
		}
	}
}
