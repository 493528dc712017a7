using System.Collections;
using UnityEngine;
using BravoNor.Engine.Utilities;

namespace IxlaRia
{
    /// <summary>
    /// Brings the real-time services (messaging, presence, friend notifications) back after a lost
    /// connection, one after the other. A failed step is tried again after a wait that grows with
    /// each attempt, as in the start-up's BootstrapController.
    /// </summary>
    public class ReconnectRTMComponentsController
    {
		bool IsReconnecting = false;
		int RetryAttemptCount = 0;

		float WaitTime = .5f;
		float InitialWaitTime = .5f;
		float RetryWaitTimeIncrement = 1.5f;
		int MaxRetryAttempts = 10;

		[Inject]
		public ReconnectMessagingServiceSignal ReconnectMessagingServiceSignal { get; set; }

		[Inject]
		public ReconnectPresenceServiceSignal ReconnectPresenceServiceSignal { get; set; }

		[Inject]
		public ReconnectNotificationServiceSignal ReconnectNotificationServiceSignal { get; set; }

		[Inject]
		public IRoutineRunner RoutineRunner { get; set; }

		public bool IsReconnectionInProgress
		{
			get
			{
				return IsReconnecting;
			}
		}

		/// <summary>
		/// Starts with messaging; a second loss during the reconnection is ignored.
		/// </summary>
		public void OnSocketConnectionLost()
		{
			if (IsReconnecting)
			{
				return;
			}
			IsReconnecting = true;
			ResetRetryDelayAndAttempts();
			ReconnectMessagingServiceSignal.Dispatch();
		}

		public void OnConnectionsRestored()
		{
			IsReconnecting = false;
			ResetRetryDelayAndAttempts();
		}

		public void ResetRetryDelayAndAttempts()
		{
			WaitTime = InitialWaitTime;
			RetryAttemptCount = 0;
		}

		private void CalculateRetryWaitTime()
		{
			RetryAttemptCount++;
			if (RetryAttemptCount > MaxRetryAttempts)
			{
				ResetRetryDelayAndAttempts();
			}

			WaitTime = WaitTime * RetryWaitTimeIncrement;

			IxlaRiaLog.Log("Reconnect WaitTime: " + WaitTime + " RetryAttemptCount " + RetryAttemptCount);
		}

		public void RetryReconnectToMessagingService()
		{
			RoutineRunner.StartCoroutine(DispatchAfterDelay(ReconnectMessagingServiceSignal));
		}

		public void RetryReconnectPresenceService()
		{
			RoutineRunner.StartCoroutine(DispatchAfterDelay(ReconnectPresenceServiceSignal));
		}

		public void RetryReconnectNotificationsService()
		{
			RoutineRunner.StartCoroutine(DispatchAfterDelay(ReconnectNotificationServiceSignal));
		}

		IEnumerator DispatchAfterDelay(strange.extensions.signal.impl.Signal signal)
		{
			float delay = WaitTime;
			CalculateRetryWaitTime();
			yield return new WaitForSeconds(delay);
			signal.Dispatch();
		}
    }
}
