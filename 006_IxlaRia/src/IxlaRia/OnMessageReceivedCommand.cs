/*
 * Runs when OnMessageReceivedSignal fires and logs the message's author, type and payload. It
 * routes the message by custom type to the chat or challenge service, but only if the author id is
 * a key in the Friends database.
 */
namespace IxlaRia
{
	using System;
	using strange.extensions.command.api;
	using strange.extensions.command.impl;

	public class OnMessageReceivedCommand : Command
	{
		[Inject]
		public NimbleBridge_CustomMessage Message {get;set;}
		[Inject]
		public NimbleService_ChatService ChatService {get;set;}
		[Inject]
		public NimbleService_ChallengeService ChallengeService {get;set;}

		public override void Execute()
		{
			string logMessage = string.Format("Message handled: Author Id : {0}\nCustom Type : {1}\nPayload: {2}\n", 
				this.Message.GetAuthorUserId(), this.Message.GetCustomType(), this.Message.GetPayload());

			IxlaRiaLog.Log(logMessage);
			FriendsDatabase friendsDB = SingletonMonoBehaviour<CarrotDataCore>.Instance.Find<FriendsDatabase>("Friends");
			// A missing database is handled like an unknown author. A friend's message whose type
			// matches neither service is dropped with no further log.
			if(friendsDB != null && friendsDB.IsKeyPresentInFriendsMap(Message.GetAuthorUserId()))
			{
				if(Message.GetCustomType() == ChatService.MessageCustomType)
				{
					ChatService.DispatchMessageReceived(Message);
				}
				else if(Message.GetCustomType() == ChallengeService.MessageCustomType)
				{
					ChallengeService.DispatchMessageReceived(Message);
				}
			}
			else
			{
				IxlaRiaLog.LogWarning("A direct message was received from a user that is not in the FriendsDatabase, ignoring content!");
			}
		}
	}
}
