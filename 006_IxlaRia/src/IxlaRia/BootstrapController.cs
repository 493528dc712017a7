/*
 * Holds state shared by the bootstrap commands: a connecting flag and one exponential retry
 * backoff used by all four retry paths. Each Retry method starts a coroutine that waits the
 * current WaitTime and then dispatches that stage's retry signal. Only afterwards does it grow
 * WaitTime, so the delay used is the value before the increase. BootstrapComponentConnectedCommand
 * resets the backoff when a stage connects, and both done commands clear the connecting flag.
 */
using System.Collections;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.mediation.api;
using strange.extensions.signal.impl;
using UnityEngine;
using System.Collections.Generic;
using BravoNor.Engine.Utilities;

namespace IxlaRia
{
    public class BootstrapController
    {
		/// <summary>
		/// Set by InitiateBootstrapFlow, cleared by OnBootstrapFlowComplete and read through
		/// IsConnectionInProgress.
		/// </summary>
		bool IsConnecting = false;
		int RetryAttemptCount = 0;

		/// <summary>
		/// Delay in seconds before the next retry. It is multiplied by RetryWaitTimeIncrement after
		/// each retry and restored to InitialWaitTime on reset.
		/// </summary>
		float WaitTime = .5f;
		float InitialWaitTime = .5f;
		float RetryWaitTimeIncrement = 1.5f;
		int MaxRetryAttempts = 10;

		public BootstrapController() 
		{
		}

		[Inject]
		public StartIdentityFlowSignal StartIdentityFlowSignal
		{
			get;
			set;
		}

		[Inject]
		public RetrySetupMessagingServiceSignal RetrySetupMessagingServiceSignal
		{
			get;
			set;
		}
		
		[Inject]
		public RetrySetupPresenceServiceSignal RetrySetupPresenceServiceSignal
		{
			get;
			set;
		}
		
		[Inject]
		public RetrySetupFriendNotificationsSignal RetrySetupFriendNotificationsSignal
		{
			get;
			set;
		}

		[Inject]
		public IRoutineRunner RoutineRunner {
			get;
			set;
		}
		
		public bool IsConnectionInProgress 
		{ 
			get 
			{
				return IsConnecting;
			} 
		}

		public void InitiateBootstrapFlow()
		{
			if(!IsConnecting)
			{
				IsConnecting = true;
			}
		}

		public void OnBootstrapFlowComplete()
		{
			IsConnecting = false;
		}

		public void ResetRetryDelayAndAttempts()
		{
			WaitTime = InitialWaitTime;
			RetryAttemptCount = 0;
			RoutineRunner.StartCoroutine(WaitForAFrameAndReturn());
		}
		
		IEnumerator WaitForAFrameAndReturn() 
		{
			yield return new WaitForEndOfFrame();
		}

		/// <summary>
		/// Backoff trace from a reset: retry 1 waits 0.5 s and then WaitTime becomes 0.75, retry 2
		/// waits 0.75 and then it becomes 1.125, and so on. On the 11th retry the count exceeds
		/// MaxRetryAttempts, so the reset puts WaitTime back to 0.5 and the count to 0. The
		/// multiply still runs after that, leaving WaitTime at 0.75 with a count of 0.
		/// </summary>
		private void CalculateRetryWaitTime()
		{
			RetryAttemptCount++;
			if(RetryAttemptCount > MaxRetryAttempts)
			{
				ResetRetryDelayAndAttempts();
			}

			WaitTime = WaitTime * RetryWaitTimeIncrement;

			IxlaRiaLog.Log("WaitTime: " + WaitTime + " RetryAttemptCount " + RetryAttemptCount);
		}

		public void RetryInitializeNimbleIdentity()
		{
			// The float delay is passed by value, so the coroutine keeps the pre-increase WaitTime
			// even though the next line changes the field.
			RoutineRunner.StartCoroutine(RetryInitializeNimbleIdentityAfterDelay(WaitTime));
			CalculateRetryWaitTime();
		}

		IEnumerator RetryInitializeNimbleIdentityAfterDelay(float delay)
		{
			yield return new WaitForSeconds(delay);
			StartIdentityFlowSignal.Dispatch();
		}

		public void RetrySetupMessagingService()
		{
			RoutineRunner.StartCoroutine(RetrySetupNimbleMessagingServiceAfterDelay(WaitTime));
			CalculateRetryWaitTime();
		}

		IEnumerator RetrySetupNimbleMessagingServiceAfterDelay(float delay)
		{
			yield return new WaitForSeconds(delay);
			RetrySetupMessagingServiceSignal.Dispatch();
		}

		public void RetrySetupPresenceService()
		{
			RoutineRunner.StartCoroutine(RetrySetupPresenceServiceAfterDelay(WaitTime));
			CalculateRetryWaitTime();
		}

		IEnumerator RetrySetupPresenceServiceAfterDelay(float delay)
		{
			yield return new WaitForSeconds(delay);
			RetrySetupPresenceServiceSignal.Dispatch();
		}

		
		public void RetrySetupFriendsNotificationService()
		{
			RoutineRunner.StartCoroutine(RetrySetupFriendsNotificationServiceAfterDelay(WaitTime));
			CalculateRetryWaitTime();
		}
		
		IEnumerator RetrySetupFriendsNotificationServiceAfterDelay(float delay)
		{
			yield return new WaitForSeconds(delay);
			RetrySetupFriendNotificationsSignal.Dispatch();
		}
    }
}
