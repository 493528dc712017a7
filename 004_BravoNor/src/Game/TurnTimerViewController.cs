/*
 * Shows one turn timer and plays a tick sound. It observes the timer it is given until that timer
 * stops, at which point it unsubscribes and deactivates the adapter. Each frame, unless the timer
 * is paused, it passes the remaining time and the duration to the view adapter. It sends a
 * countdown audio value and plays the sound event whenever the whole-second count changes.
 */
using BravoNor.Common;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.Game
{
	public class TurnTimerViewController : View
	{
		public bool IsForLocalPlayer;
		public bool IsForMulligans;
		public string SoundEvent;

		private TurnTimer Timer;
		private TurnTimerViewAdapter ViewAdapter;
		private SoundManager SoundManager;
		private int LastTime;

		protected override void Awake()
		{
			base.Awake();
			ViewAdapter = GetComponent<TurnTimerViewAdapter>();
			SoundManager = SoundManager.GetInstance();
		}

		public void StartObservingTimer(TurnTimer timer)
		{
			// Drops the previous timer first so that its stop listener is removed before the new
			// one is attached.
			StopObservingTimer();
			SetTimer(timer);
			ViewAdapter.Activate();
			UpdateView();
		}

		private void SetTimer(TurnTimer timer)
		{
			Timer = timer;
			Timer.OnStopped.AddListener(StopObservingTimer);
			// Seeds the last second so the first frame does not play a tick.
			LastTime = GetCurrentSecondsRemaining();
		}

		private int GetCurrentSecondsRemaining()
		{
			var timeRemainingInSeconds = Timer.GetTimeRemaining() * .001f;
			// Rounds up, so 1500 ms shows as 2 seconds and only exactly 0 gives 0.
			return Mathf.CeilToInt(timeRemainingInSeconds);
		}

		public void StopObservingTimer()
		{
			if (Timer != null)
			{
				Timer.OnStopped.RemoveListener(StopObservingTimer);
				Timer = null;
			}
			ViewAdapter.Deactivate();
		}

		public void Update()
		{
			if (Timer == null) { return; }
			if (Timer.GetIsPaused()) { return; }
			UpdateView();
			UpdateAudio();
		}

		private void UpdateView()
		{
			if (Timer.IsMarkedForDestruction) { return; }
			var remaining = Timer.GetTimeRemaining();
			var duration = Timer.GetDuration();
			ViewAdapter.UpdateTime(remaining, duration);
		}

		private void UpdateAudio()
		{
			var currentTime = GetCurrentSecondsRemaining();
			if (LastTime != currentTime)
			{
				SoundManager.GlobalStatUpdate(AudioRTPCList.PVPCOUNTDOWNTIMERRTPC, currentTime);
				SoundManager.GenericSoundEvent(SoundEvent, gameObject);
				LastTime = currentTime;
			}
		}
	}
}
