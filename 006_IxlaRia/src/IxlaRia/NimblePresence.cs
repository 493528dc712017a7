using System;
using System.Collections.Generic;

namespace IxlaRia
{
	/// <summary>
	/// The presence service: connecting, the player's own status, and the statuses of the friends
	/// subscribed to.
	/// </summary>
	public interface NimblePresence
	{
		void ConnectToPresenceService(Action<bool> callback);

		void ReconnectToPresenceService(Action<bool> callback);

		void DisconnectFromPresenceService();

		void SetPresenceStatusCallback(Action<string, string> statusCallback,
		                               Action<NimbleBridge_Error, string> errorCallback,
		                               Action<NimbleBridge_MessagingService.DisconnectionReason> disconnectionCallback);

		void SubscribeToUserPresenceUpdates(List<string> personaIds);

		bool UnsubscribeToUserPresenceUpdates(List<string> personaIds);

		void BroadcastStatus(string statusString, Action<bool> callback = null);
	}
}
