/*
 * Handles custom messages of type "chat". Incoming ones become direct-message ChatEventRecords
 * dispatched on OnChatMessageReceivedSignal. SendMessage starts a Nimble send-chat command tagged
 * with the same type string, so both directions share MessageCustomType.
 */
namespace IxlaRia
{
	using System;
	using strange.extensions.context.api;
	using Carrot;

	public class NimbleService_ChatService : INimbleMessagingBase
	{
		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper{get;set;}
		[Inject]
		public IxlaRiaUser IxlaRiaUser{get;set;}

		[Inject]
		public OnChatMessageReceivedSignal OnChatMessageReceivedSignal{get;set;}

		public string MessageCustomType
		{
			get
			{
				return "chat";
			}
		}

		public void DispatchMessageReceived(NimbleBridge_CustomMessage customMessage)
		{
            // If the injected user is not COPPA compliant, incoming chat is dropped without a
            // signal or a log.
            if (!IxlaRiaUser.IsCoppaCompliant)
            {
                return;
            }
            
            var chatEventRecord = ChatEventRecord.CreateDirectMsg(customMessage.GetAuthorUserId(), customMessage.GetPayload(), customMessage.GetTimestamp());
			OnChatMessageReceivedSignal.Dispatch(chatEventRecord);
		}

		public void SendMessage(string userId, string message, System.Action<Carrot.Command> callback = null)
		{
			// The callback defaults to null and is passed through as given.
			IxlaRiaWrapper.StartNimbleCommand(MessageCustomType, new NimbleCommands.NimbleCommand_SendChatMessage(userId, message), callback);
		}

		/// <summary>
		/// Called by OnReceivedChannelsInfoCommand when the channel info has been received.
		/// </summary>
		/// <param name="channels"></param>
		public void OnConnect(NimbleBridge_MessagingChannel[] channels)
		{
		}
	}
}
