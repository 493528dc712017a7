/*
 * Owns the connection to the Nimble messaging service and turns its results into signals. Connect,
 * RetryConnect and Reconnect each return early when already connected; otherwise they ask the
 * bridge to connect and differ only in the completion handler. The first two handlers subscribe
 * for messages and dispatch MessagingServiceConnectedSignal. OnReconnect dispatches
 * MessagingServiceReconnectedSignal and leaves the message listener alone. Every successful
 * handler sets IsConnected and sends the channels on OnReceivedChannelsInfoSignal. The instance
 * also passes itself to the bridge's Connect; OnConnectionError and OnDisconnect clear IsConnected
 * on the losses they recognise and dispatch the reconnect signal.
 */
namespace IxlaRia
{
	using UnityEngine;
	using strange.extensions.signal.impl;

	public class NimbleMessagingService : NimbleBridge_MessagingNotificationListener
	{
		[Inject]
		public ReconnectOnSocketConnectionLostSignal OnSocketConnectionLostSignal {get;set;}
		[Inject]
		public SetupMessagingServiceFailedSignal SetupMessagingServiceFailedSignal {get;set;}
		[Inject]
		public MessagingServiceConnectedSignal MessagingServiceConnectedSignal {get;set;}
		[Inject]
		public RetryMessagingServiceReconnectSignal RetryMessagingServiceReconnectSignal {get;set;}
		[Inject]
		public MessagingServiceReconnectedSignal MessagingServiceReconnectedSignal {get;set;}
		[Inject]
		public OnReceivedChannelsInfoSignal OnReceivedChannelsInfoSignal {get;set;}
		[Inject]
		public OnMessageReceivedSignal OnMessageReceivedSignal {get;set;}

		/// <summary>
		/// Set to true only by a successful connect handler or the public setter. It is cleared by
		/// Disconnect, by error codes 107 to 110, and by the APP_SUSPENDED and CONNECTION_ERROR
		/// disconnect reasons.
		/// </summary>
		private bool IsConnected = false;
		/// <summary>
		/// Kept so the listener can be removed later; null means none is registered.
		/// </summary>
		private NimbleBridge_MessagingService.MessageReceivedListener MessageReceivedListener;

		public NimbleMessagingService()
		{

		}

		public bool IsMessagingServiceConnected
		{
			get
			{
				return IsConnected;
			}
			set
			{
				IsConnected = value;
			}
		}

		/// <summary>
		/// Connect new client.
		/// return to OnConnect handler
		/// </summary>
		public void Connect()
		{
			// Only a completed, successful connect sets IsConnected. A call made while an earlier
			// connect is still pending is therefore not skipped.
			if(IsConnected == true)
			{
				return;
			}
            NimbleBridge_MessagingService.GetComponent().Connect(OnConnect, this);
		}

		public void RetryConnect()
		{
			if(IsConnected == true)
			{
				return;
			}
            NimbleBridge_MessagingService.GetComponent().Connect(OnRetryConnect, this);
		}

		public void Reconnect()
		{
			if(IsConnected == true )
			{
				return;
			}

            NimbleBridge_MessagingService.GetComponent().Connect(OnReconnect, this);
		}

		/// <summary>
		/// Disconnect from the messaging service.
		/// </summary>
		public void Disconnect()
		{
			// The listener is removed before disconnecting, so the field is null afterwards and a
			// later subscribe starts clean.
			UnsubscribeMessageListener();
			NimbleBridge_MessagingService.GetComponent().Disconnect();
			IsConnected = false;
		}

		private void SubscribeMessageListener()
		{
			// Removing first means a second subscribe, for example a retry after an earlier
			// success, keeps just one listener registered.
			UnsubscribeMessageListener();
			MessageReceivedListener = NimbleBridge_MessagingService.GetComponent().AddMessageReceivedListener(OnMessageReceived);
		}

		private void UnsubscribeMessageListener()
		{

			if(MessageReceivedListener != null)
			{
                NimbleBridge_MessagingService.GetComponent().RemoveMessageReceivedListener(MessageReceivedListener);
				this.MessageReceivedListener = null;
			}
		}


        private void OnConnect(NimbleBridge_MessagingChannel[] channels, NimbleBridge_Error error)
        {
            // if null, no error so assume connected
            if (error.IsNull())
            {
                IsConnected = true;

                //Listen for messages
                SubscribeMessageListener();

                MessagingServiceConnectedSignal.Dispatch ();
                // This signal is dispatched after the connected signal. Through the binder it runs
                // OnReceivedChannelsInfoCommand with these channels.
                OnReceivedChannelsInfoSignal.Dispatch(channels);
                IxlaRiaLog.Log ("=> Connected to Messaging system.");
            }
            else
            {
                // On failure IsConnected keeps its value, and the channels are not dispatched.
                this.SetupMessagingServiceFailedSignal.Dispatch();
                string reason = error.GetReason();
                IxlaRiaLog.LogError("=> NimbleMessaging connect failed: " + reason);
            }

        }

        /// <summary>
        /// Does the same as OnConnect except for the success log. A failure dispatches the same
        /// setup-failed signal.
        /// </summary>
        private void OnRetryConnect(NimbleBridge_MessagingChannel[] channels, NimbleBridge_Error error)
        {
            // if null, no error so assume connected
            if (error.IsNull())
            {
                IsConnected = true;
                //Listen for messages
                SubscribeMessageListener();
                MessagingServiceConnectedSignal.Dispatch ();
                OnReceivedChannelsInfoSignal.Dispatch(channels);
            }
            else
            {
                this.SetupMessagingServiceFailedSignal.Dispatch();
                string reason = error.GetReason();
                IxlaRiaLog.LogError("=> NimbleMessaging connect failed: " + reason);
            }

        }

        /// <summary>
        /// Does not resubscribe the message listener; it relies on one still being registered from
        /// an earlier connect. A failure dispatches RetryMessagingServiceReconnectSignal rather
        /// than the setup-failed signal.
        /// </summary>
        private void OnReconnect(NimbleBridge_MessagingChannel[] channels, NimbleBridge_Error error)
        {
            if (error.IsNull())
            {
                IsConnected = true;

                this.MessagingServiceReconnectedSignal.Dispatch();
                OnReceivedChannelsInfoSignal.Dispatch(channels);
                IxlaRiaLog.Log ("=> NimbleMessaging reconnect success");
            }
            else
            {
                this.RetryMessagingServiceReconnectSignal.Dispatch ();
                string reason = error.GetReason ();
                IxlaRiaLog.LogError ("=> NimbleMessaging reconnect failed: " + reason);
            }
        }

		// A message arrived from the messaging service. Custom messages are dispatched
		// through OnMessageReceivedSignal; any other message type is ignored.
        public void OnMessageReceived(NimbleBridge_MessagingMessage message)
        {
            if (message.GetMessageType() == NimbleBridge_MessageType.CUSTOM_MESSAGE)
            {
                // The cast is reached only after the type check above.
                NimbleBridge_CustomMessage customMessage = (NimbleBridge_CustomMessage)message;
                // Through the binder this runs OnMessageReceivedCommand with the message injected.
                OnMessageReceivedSignal.Dispatch(customMessage);
            }
            else
            {
                IxlaRiaLog.LogWarning("Message Received: Message was received with an invalid message type.");
            }
        }

        // A message arrived from the Nimble plugin telling us there is 
        // a communication issue of some kind. We need to indicate this and react
        // appropriately.
        public void OnConnectionError(NimbleBridge_Error error)
        {
            string reason = error.GetReason();
            IxlaRiaLog.LogError("=> NimbleMessaging ERROR: " + reason + ", Error Code: " + error.GetCode());

            // Only codes 107 to 110 count as a lost socket. Any other code is logged, and
            // IsConnected keeps its value.
            int code = (int)error.GetCode();

            if (code == 107 ||
                code == 108 ||
                code == 109 ||
                code == 110
            )
            {
                IsConnected = false;
                OnSocketConnectionLostSignal.Dispatch();
            }
        }

        public void OnDisconnect(NimbleBridge_MessagingService.DisconnectionReason reason)
        {
            IxlaRiaLog.Log ("NimbleMessaging OnDisconnect " + reason.ToString());
            // Only APP_SUSPENDED and CONNECTION_ERROR clear IsConnected and request a reconnect.
            // EXPLICIT_DISCONNECT relies on Disconnect having already cleared the flag itself.
            // USER_ID_CHANGE and unknown reasons only log.
            switch (reason)
            {
            case global::NimbleBridge_MessagingService.DisconnectionReason.EXPLICIT_DISCONNECT:
                IxlaRiaLog.Log ("NimbleMessaging disconnected from Messaging Service due to explicit disconnect call");
                break;

            case global::NimbleBridge_MessagingService.DisconnectionReason.APP_SUSPENDED:
                IsConnected = false;
                OnSocketConnectionLostSignal.Dispatch();
                IxlaRiaLog.Log ("NimbleMessaging disconnected from Messaging Service due to app suspend");
                break;

            case global::NimbleBridge_MessagingService.DisconnectionReason.USER_ID_CHANGE:
                IxlaRiaLog.Log ("NimbleMessaging disconnected from Messaging Service due to user ID change");
                break;

            case global::NimbleBridge_MessagingService.DisconnectionReason.CONNECTION_ERROR:
                IxlaRiaLog.Log ("NimbleMessaging disconnected from Messaging Service due to connection error");
                IsConnected = false;
                OnSocketConnectionLostSignal.Dispatch();
                break;

            default:
                IxlaRiaLog.Log ("NimbleMessaging disconnected from Messaging Service for unknown reason");
                break;
            }
        }
	}
}
