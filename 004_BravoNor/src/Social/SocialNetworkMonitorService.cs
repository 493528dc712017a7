/*
 * Polls the network status from NimbleNetwork once a second in a coroutine, and dispatches
 * NetworkLostSignal or NetworkRestoredSignal only when the state changes, not on every poll.
 * PostConstruct records the status at injection time, so the first poll compares against that
 * value. Any status other than STATUS_OK counts as offline. Polling starts only when StartMonitor
 * is called, and StopMonitor does nothing when no routine is stored.
 */
using System.Collections;
using BravoNor.Engine.Utilities;
using BravoNor.Common;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Social
{
	public class NetworkLostSignal : Signal {}
	public class NetworkRestoredSignal : Signal {}

	public class SocialNetworkMonitorService : INetworkMonitorService
	{
		private bool IsOffline;

		private IEnumerator monitorRoutine;

		[Inject]
		public IRoutineRunner RoutineRunner { private get; set; }

		[Inject]
		public NimbleNetwork NimbleNetworkWrapper { private get; set; }

		[Inject]
		public NetworkLostSignal NetworkLostSignal { private get; set; }

		[Inject]
		public NetworkRestoredSignal NetworkRestoredSignal { private get; set; }

		[PostConstruct]
		public void PostConstruct()
		{
			UpdateNetworkStatus();
		}

		public void StartMonitor()
		{
			monitorRoutine = CheckNetworkStatus();
			RoutineRunner.StartCoroutine(monitorRoutine);
		}

		public void StopMonitor()
		{
			if (monitorRoutine != null)
			{
				RoutineRunner.StopCoroutine(monitorRoutine);
				monitorRoutine = null;
			}
		}

		private IEnumerator CheckNetworkStatus()
		{
			while (true)
			{
				// Compares the state before and after the update. For example, wasOffline true
				// followed by IsOffline false means the network came back, so only
				// NetworkRestoredSignal fires.
				bool wasOffline = IsOffline;
				UpdateNetworkStatus();

				if (!wasOffline && IsOffline)
				{
					OnNetworkLost();
				}
				else if (wasOffline && !IsOffline)
				{
					OnNetworkRestored();
				}

				// WaitForSeconds uses scaled time, so polling pauses while Time.timeScale is 0.
				yield return new WaitForSeconds(1f);
			}
		}

		private void UpdateNetworkStatus()
		{
			IsOffline = NimbleNetworkWrapper.GetNetworkStatus() != NimbleBridge_Network.NimbleBridge_Network_Status.STATUS_OK;
		}

		private void OnNetworkLost()
		{
			NetworkLostSignal.Dispatch();
		}

		private void OnNetworkRestored()
		{
			NetworkRestoredSignal.Dispatch();
		}
	}
}
