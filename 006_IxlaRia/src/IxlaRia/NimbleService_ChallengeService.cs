/*
 * Turns custom messages of type "challenge" into ChallengeEvent values. It dispatches them as
 * OnChallengeMessageRecievedSignal through the IxlaRiaWrapper singleton's interface.
 * OnMessageReceivedCommand calls DispatchMessageReceived after matching MessageCustomType.
 * ChallengeEvent keeps the raw payload, and Deserialize parses it through ChallengeMessage only
 * when asked.
 */
namespace IxlaRia
{
	using UnityEngine;
	using strange.extensions.context.api;
	public class NimbleService_ChallengeService : INimbleMessagingBase
	{
		public string MessageCustomType
		{
			get
			{
				return "challenge";
			}
		}

		public void DispatchMessageReceived(NimbleBridge_CustomMessage customMessage)
		{
			ChallengeEvent challengeEvent = new ChallengeEvent(customMessage.GetAuthorUserId(), customMessage.GetPayload(), customMessage.GetTimestamp());
			// Reaches the wrapper through its static Instance, not through injection as the chat
			// service does.
			IxlaRiaWrapper.Instance.ixlaRiaInterface.DispatchSignalWithValue<OnChallengeMessageRecievedSignal, ChallengeEvent>(challengeEvent);
		}

		public struct ChallengeEvent
		{
			public string SenderPersonaID;
			public string PackedMessage;
			public long TimeStamp;

			public ChallengeEvent(string sender, string packedmessage, long timestamp)
			{
				SenderPersonaID = sender;
				PackedMessage = packedmessage;
				TimeStamp = timestamp;
			}

			public ChallengeMessage Deserialize()
			{
				return ChallengeMessage.DeserializeChallengeMessage(PackedMessage);
			}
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
