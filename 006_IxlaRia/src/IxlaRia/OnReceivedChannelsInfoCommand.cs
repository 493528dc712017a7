/*
 * Passes the channel array dispatched on OnReceivedChannelsInfoSignal to the chat service and then
 * to the challenge service.
 */
namespace IxlaRia
{
	using strange.extensions.command.api;
	using strange.extensions.command.impl;

	public class OnReceivedChannelsInfoCommand : Command
	{
		[Inject]
		public NimbleBridge_MessagingChannel[] Channels {get;set;}
		[Inject]
		public NimbleService_ChatService ChatService {get;set;}
		[Inject]
		public NimbleService_ChallengeService ChallengeService {get;set;}

		public override void Execute()
		{
			ChatService.OnConnect(Channels);
			ChallengeService.OnConnect(Channels);
		}
	}
}
