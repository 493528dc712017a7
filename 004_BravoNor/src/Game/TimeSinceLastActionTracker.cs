/*
 * Reports to the sound manager, about once a second, how long it has been since the player's last
 * input. Each input start resets the stopwatch and pushes zero at once. StartTracking begins a
 * polling coroutine that runs until StopTracking clears the flag.
 */
using System.Collections;
using BravoNor.Application;
using BravoNor.Utilities;
using UnityEngine;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Utilities;
using BravoNor.Core.Services;
using BravoNor.Common;

namespace BravoNor.Game
{
	public class TimeSinceLastActionTracker : TimeSinceLastActionTrackerInterface
	{
		[Inject]
		public SoundManagerInterface SoundManager { private get; set; }
		[Inject]
		public InputNotifier InputNotifier { private get; set; }
		[Inject]
		public Stopwatch Stopwatch { private get; set; }
		[Inject]
		public IRoutineRunner RoutineRunner { private get; set; }
		[Inject]
		public ChannelLogger ChannelLogger { private get; set; }

		private const float POLLING_FREQUENCY_SECONDS = 1f;

		private bool IsTracking;

		[PostConstruct]
		public void OnTimeSinceLastActionTrackerConstructed()
		{
			// Registered once after injection, so input resets happen even while tracking is
			// stopped.
			InputNotifier.AddInputStartHandler(ResetSecondsSinceLastActionRtpcValue);
		}
		public void StartTracking()
		{
			ChannelLogger.LogVerbose("AUDIO", "TimeSinceLastActionTracker.StartTracking");

			// Guards against starting a second polling coroutine.
			if (IsTracking)
			{
				ChannelLogger.LogWarning("AUDIO", "You are already tracking time since last action.");
				return;
			}

			Stopwatch.SnapshotTime();
			IsTracking = true;
			RoutineRunner.StartCoroutine(DoTracking());
		}
		public void StopTracking()
		{
			IsTracking = false;
		}

		/// <summary>
		/// The flag is checked before each wait, so after StopTracking one more report can still be
		/// sent when the current wait ends.
		/// </summary>
		IEnumerator DoTracking()
		{
			while (IsTracking)
			{
				yield return new WaitForSeconds(POLLING_FREQUENCY_SECONDS);

				ReportSecondsSinceLastActionRtpcValue();
			}
		}

		private void ReportSecondsSinceLastActionRtpcValue()
		{
			float elapsedTime = Stopwatch.GetElapsedTime();
			this.SoundManager.GlobalStatUpdate(AudioRTPCList.SECONDSSINCELASTACTION, elapsedTime);
		}

		private void ResetSecondsSinceLastActionRtpcValue()
		{
			this.SoundManager.GlobalStatUpdate(AudioRTPCList.SECONDSSINCELASTACTION, 0);
			Stopwatch.SnapshotTime();
		}
	}
}
