using System;
using System.Collections.Generic;

namespace IxlaRia
{
	/// <summary>
	/// This class is a wrapper around the Presence Service (connecting, adding and removing listeners, disconnecting).
	/// </summary>
	public class NimblePresenceWrapper : NimblePresence
	{
		private NimbleBridge_PresenceService					presenceServiceInstance;
		private NimbleBridge_PresenceService.PresenceUpdatedListener presenceListener;
		private NimbleBridge_PresenceService.PresenceErrorListener presenceErrorListener;
		private NimbleBridge_PresenceService.PresenceDisconnectedListener presenceDisconnectedListener;
		private Action<string, string>  					presenceStatusCallback;
		private Action<NimbleBridge_Error, string>		    presenceErrorCallback;
		private Action<NimbleBridge_MessagingService.DisconnectionReason>		presenceDisconnectionCallback;

		// The action called when the device indicates whether the presence connection was 
		// successfully established.
		private Action<bool> onConnectCallback;

		// Is the device connected to the presence service
		private bool isConnected;

		/// <summary>
		/// Constructor
		/// </summary>
		public NimblePresenceWrapper()
		{
			presenceServiceInstance = NimbleBridge_PresenceService.GetComponent();
			presenceStatusCallback = null;
			presenceErrorCallback = null;
			presenceDisconnectionCallback = null;
		}

		/// <summary>
		/// Connect to Presence service. Callback with boolean result indicating whether connection attempt was successful or not.
		/// </summary>
		/// <param name="callback">Called after connection attempt to indicate success of failure.</param>
		public void ConnectToPresenceService(Action<bool> callback)
		{
			// Set our local callback field 
			onConnectCallback = callback;

			// Call Connect on the service passing our OnConnect
			// method as the parameter.
			presenceServiceInstance.Connect(OnConnect);

			// The service's Connect call above runs first; listeners are then swapped so only one
			// set stays attached, even if this is called twice.
			RemovePresenceListeners();
			AddPresenceListeners();
		}

		/// <summary>
		/// Called from the connect action after connection attempt. 
		/// It closely wraps the native side connection process in that
		/// it only deals with successful connection or not.
		/// It's assumed that if 'presenceError' is null then there was
		/// no error and the connection was successful.
		/// We update the isConnected member variable with this state.
		/// We then call the local member action 'onConnectCallback'
		/// (which was passed in as a parameter to ConnectToPresenceService).
		/// </summary>
		/// <param name="presenceError">NimbleBridge_Error which is null if no error. </param>
		private void OnConnect(NimbleBridge_Error presenceError)
		{
			// A null error means the attempt succeeded; this flag gates subscribing and
			// broadcasting.
			isConnected = presenceError.IsNull();
		
			IxlaRiaLog.Log ((isConnected) ? "=> Nimble Presence Connected" : "=> Nimble Presence NOT Connected");

			// Call the callback with the connection result.
			if (onConnectCallback != null)
			{
				onConnectCallback (isConnected);
				// Cleared after one use so a later OnConnect without a new request does not fire
				// the old callback again.
				onConnectCallback = null;
			}
		}

		/// <summary>
		/// Reconnect to presence service. This version assumes that the connection
		/// was broken and therefore the listeners reattached.
		/// </summary>
		/// <param name="callback">Called after connection attempt to indicate success of failure.</param>
		public void ReconnectToPresenceService(Action<bool> callback)
		{
			// Listeners are swapped before connecting here, the opposite order to
			// ConnectToPresenceService.
			RemovePresenceListeners();
			AddPresenceListeners();

			// Process the reconnection as a normal connection.
			// Set our local callback field 
			onConnectCallback = callback;

			// Call Connect on the service passing our OnConnect
			// method as the parameter.
			presenceServiceInstance.Connect(OnConnect);
		}

		/// <summary>
		/// Add listeners to catch all the presence events coming in from the Presence service.
		/// Each listener calls the respective function (PresenceCallback, PresenceErrorCallback,
		/// PresenceDisconnectedCallback), which forwards the event to the registered callbacks.
		/// Note: No automatic cleanup of the listeners is done by the Nimble plugin, therefore
		/// you *must* ensure that you remove the listeners when disconnecting the service.
		/// </summary>
		private void AddPresenceListeners()
		{
			// Retain the listeners so we can clean them up
			presenceListener = presenceServiceInstance.AddPresenceUpdatedListener(PresenceCallback);
			presenceErrorListener = presenceServiceInstance.AddPresenceerrorListener(PresenceErrorCallback);
			presenceDisconnectedListener = presenceServiceInstance.AddPresenceDisconnectedListener(PresenceDisconnectedCallback);
		}

		/// <summary>
		/// Remove the Presence listeners. Should be called when the service is disconnected
		/// to avoid accumulating old listeners.
		/// </summary>
		private void RemovePresenceListeners()
		{
			// Each handle is removed only if held, so calling this with nothing attached does
			// nothing.
			if (presenceListener != null)
				presenceServiceInstance.RemovePresenceUpdatedListener(presenceListener);
        
			if (presenceErrorListener != null)
				presenceServiceInstance.RemovePresenceErrorListener(presenceErrorListener);
			
			if (presenceDisconnectedListener != null)
				presenceServiceInstance.RemovePresenceDisconnectedListener(presenceDisconnectedListener);
		
			// Handles are cleared so a second call does not remove the same listener twice.
			presenceListener = null;
			presenceErrorListener = null;
			presenceDisconnectedListener = null;
		}

		/// <summary>
		/// Sets the callbacks that receive presence status updates, presence errors
		/// and disconnections.
		/// </summary>
		public void SetPresenceStatusCallback(Action<string, string> statusCallback,
			                                  Action<NimbleBridge_Error, string> errorCallback,
			                                  Action<NimbleBridge_MessagingService.DisconnectionReason> disconnectedCallback)
		{
			// Any of these may be null; the forwarding methods check before calling.
			presenceStatusCallback = statusCallback;
			presenceErrorCallback = errorCallback;
			presenceDisconnectionCallback = disconnectedCallback;
		}
			
		/// <summary>
		/// Optionally subscribe to presence updates for the given personas
		/// </summary>
		/// <param name="personaIds">Persona identifiers.</param>
		public void SubscribeToUserPresenceUpdates(List<string> personaIds)
		{
			// Requests made before a successful connect are only logged and dropped, not queued.
			if (isConnected)
			{
				if (personaIds != null && personaIds.Count > 0)
				{
					NimbleBridge_Error err = presenceServiceInstance.Subscribe(personaIds);
					if (!err.IsNull())
						IxlaRiaLog.Log("=> Nimble Presence SubscribeToUserPresenceUpdates returned error " + err.GetReason());
				}
				else
					IxlaRiaLog.Log("=> Nimble Presence SubscribeToUserPresenceUpdates personas is empty or null");
			}
			else
				IxlaRiaLog.LogWarning("=> Nimble Presence is not ready");
		}

		/// <summary>
		/// Optionally unsubscribe to presence updates for the given persona IDs.
		/// </summary>
		/// <param name="personaIds">Persona identifiers.</param>
		public bool UnsubscribeToUserPresenceUpdates(List<string> personaIds)
		{
			// Returns false for a null or empty list as well as for a service error, so callers
			// cannot tell the two apart.
			if (personaIds != null && personaIds.Count > 0)
			{
				// Attempt to unsubscribe to the users.
				NimbleBridge_Error err = presenceServiceInstance.Unsubscribe(personaIds);
				// Check for cases where the unsubscribe failed.
				if (!err.IsNull())
				{
					return false;
				}
			}
			else
			{
				return false;	
			}
			return true;
		}

		/// <summary>
		/// Disconnects from the presence service.
		/// </summary>
		public void DisconnectFromPresenceService()
		{
			// Listeners are detached before disconnecting because the plugin does not remove them
			// itself.
			RemovePresenceListeners();
			presenceServiceInstance.Disconnect();
		}

		/// <summary>
		/// Update our presence on the service. 
		/// </summary>
		/// <param name="statusString">Serialized status.</param>
		/// <param name="callback">Callback.</param>
		public void BroadcastStatus(string statusString, Action<bool> callback = null)
		{
			// The callback below is still called when not connected, with false.
			if (isConnected)
			{
				presenceServiceInstance.UpdateStatus(statusString);
				IxlaRiaLog.Log ("=> Nimble Presence Broadcasting "+statusString);
			}
			else
				IxlaRiaLog.LogError ("=> Nimble Presence not connected");

			if (callback != null)
				callback (isConnected);
		}

		// Called from the native code when the connection gets broken.
		public void PresenceDisconnectedCallback(NimbleBridge_MessagingService.DisconnectionReason disconnectionReason)
		{
			// The flag is cleared before the callback runs, so the callback sees the wrapper as
			// disconnected.
			isConnected = false;
			IxlaRiaLog.LogError ("=> Nimble Presence disconnected due to " + disconnectionReason.ToString());

			if (presenceDisconnectionCallback != null)
			{
				presenceDisconnectionCallback(disconnectionReason);
			}

			// Listeners are detached last; reconnecting must attach new ones through
			// ReconnectToPresenceService.
			RemovePresenceListeners();
		}

		private void PresenceCallback(string personaId, string statusString)
		{
			if (presenceStatusCallback != null)
			{
				presenceStatusCallback(personaId, statusString);
			}
		}

		private void PresenceErrorCallback(NimbleBridge_Error error, string data)
		{
			// Only a non-null error marks the connection as lost; the callback is forwarded either
			// way.
			if (!error.IsNull())
			{
				isConnected = false;
			}

			if (presenceErrorCallback != null)
			{
				presenceErrorCallback(error, data);
			}
		}
	}

}
