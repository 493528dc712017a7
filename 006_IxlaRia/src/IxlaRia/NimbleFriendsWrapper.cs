using System;

namespace IxlaRia
{
	/// <summary>
	/// Wraps the friends service and the friends notification service. One connection callback is
	/// kept: each connect or reconnect request sets its own before connecting.
	/// </summary>
	public class NimbleFriendsWrapper
	{
		private readonly NimbleBridge_FriendsService WrappedFriendsService;
		private readonly NimbleBridge_FriendsNotificationService WrappedNotificationService;

		/// <summary>
		/// Only one callback is held. Setting it replaces the earlier one, so a pending connect
		/// reports to whoever set it last.
		/// </summary>
		private Action<bool> onConnectionCallback;
		/// <summary>
		/// False until a connect answers without error. A reconnect clears it at once, so it stays
		/// false while the new attempt is pending.
		/// </summary>
		private bool isConnected;

		public NimbleFriendsWrapper()
		{
			WrappedFriendsService = NimbleBridge_FriendsService.GetComponent();
			WrappedNotificationService = NimbleBridge_FriendsNotificationService.GetComponent();
		}

		public bool IsConnected
		{
			get
			{
				return isConnected;
			}
		}

		/// <summary>
		/// A null callback throws here, because a delegate cannot be built from a null delegate.
		/// </summary>
		public void SendInvitation(string userId, Action<NimbleBridge_Error> callback)
		{
			WrappedFriendsService.SendInvitation(userId, new NimbleBridge_FriendsService.ErrorCallback(callback));
		}

		public void AcceptInvitation(string userId, Action<NimbleBridge_Error> callback)
		{
			WrappedFriendsService.AcceptInvitation(userId, new NimbleBridge_FriendsService.ErrorCallback(callback));
		}

		public void DeclineInvitation(string userId, Action<NimbleBridge_Error> callback)
		{
			WrappedFriendsService.DeclineInvitation(userId, new NimbleBridge_FriendsService.ErrorCallback(callback));
		}

		public void DeleteFriend(string userId, Action<NimbleBridge_Error> callback)
		{
			WrappedFriendsService.DeleteFriend(userId, new NimbleBridge_FriendsService.ErrorCallback(callback));
		}

		public void CheckFriendship(string userId, Action<bool, NimbleBridge_Error> callback)
		{
			WrappedFriendsService.CheckFriendship(userId, new NimbleBridge_FriendsService.CheckFriendshipCallback(callback));
		}

		public void FetchFriendListWithDisplayNames(int startIndex, int count, Action<int, int, int, NimbleBridge_FriendsUser[], NimbleBridge_Error> callback)
		{
			WrappedFriendsService.FetchFriendList(startIndex, count, new NimbleBridge_FriendsService.UserListCallback(callback));
		}

		public void FetchInboundInvitations(int startIndex, int count, Action<int, int, int, NimbleBridge_FriendsUser[], NimbleBridge_Error> callback)
		{
			WrappedFriendsService.FetchInboundInvitations(startIndex, count, new NimbleBridge_FriendsService.UserListCallback(callback));
		}

		public void SetOnConnectionCallback(Action<bool> callback)
		{
			onConnectionCallback = callback;
		}

		public void ConnectToFriendsNotificationService()
		{
			WrappedNotificationService.Connect(OnConnect);
		}

		/// <summary>
		/// Drops the old connection before connecting again.
		/// </summary>
		public void ReconnectToFriendsNotificationService()
		{
			// Disconnect and clear the flag before connecting, so IsConnected never reports the
			// dropped link while the new one is pending.
			WrappedNotificationService.Disconnect();
			isConnected = false;
			WrappedNotificationService.Connect(OnConnect);
		}

		public NimbleBridge_FriendsNotificationService.NotificationListener AddNotificationListener(NimbleBridge_FriendsNotificationService.NotificationCallback callback)
		{
			return WrappedNotificationService.AddFriendsNotificationListener(callback);
		}

		public void RemoveNotificationListener(NimbleBridge_FriendsNotificationService.NotificationListener listener)
		{
			WrappedNotificationService.RemoveFriendsNotificationListener(listener);
		}

		public NimbleBridge_FriendsNotificationService.DisconnectedListener AddDisconnectedListener(NimbleBridge_FriendsNotificationService.DisconnectedCallback callback)
		{
			return WrappedNotificationService.AddFriendsDisconnectedListener(callback);
		}

		private void OnConnect(NimbleBridge_Error error)
		{
			// A null-valued error means success. The error itself must not be a null reference,
			// since IsNull is called on it.
			isConnected = error.IsNull();
			IxlaRiaLog.Log(isConnected ? "=> Nimble Friends Notifications Connected" : "=> Nimble Friends Notifications NOT Connected: " + NimbleErrorUtilities.ConvertToString(error));
			// The flag is set and the result logged even when no callback is set.
			if (onConnectionCallback != null)
			{
				onConnectionCallback(isConnected);
			}
		}
	}
}
