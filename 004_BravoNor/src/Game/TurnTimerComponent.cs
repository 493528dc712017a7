/*
 * Runs one countdown on a Unity component. Start fixes an end time in milliseconds of real time
 * since startup and starts a coroutine that waits for it. Pause and Resume push the end time back
 * by the paused span. Stop and Delete clear the running flag, so the complete signal fires only if
 * the timer is still running when the time runs out.
 */
using System.Collections;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Game
{
	public class TurnTimerComponent : MonoBehaviour, TurnTimer
	{
		private readonly Signal StoppedSignal = new Signal();
		private readonly Signal<TurnTimerParameters> CompleteSignal = new Signal<TurnTimerParameters>();

		private long EndTime;
		private long PauseTime;
		private bool IsRunning;
		private bool IsPaused;

		public TurnTimerParameters Parameters;
		public int Id;

		public Signal OnStopped { get { return StoppedSignal; } }
		public Signal<TurnTimerParameters> OnComplete { get { return CompleteSignal; } }

		public long Duration { get; set; }

		public bool IsMarkedForDestruction { get; protected set; }

		public void Start()
		{
			IsRunning = true;
			// Requires Duration to be set first, because the end time is fixed here.
			EndTime = GetCurrentTime() + Duration;
			StartCoroutine(RunTimer());
		}

		public void Pause()
		{
			if (IsRunning && !IsPaused)
			{
				IsPaused = true;
				PauseTime = GetCurrentTime();
			}
		}

		public void Resume()
		{
			if (IsPaused)
			{
				IsPaused = false;
				var pausedTime = GetCurrentTime() - PauseTime;
				// For example, an end time of 10000 paused at 4000 and resumed at 6000 becomes
				// 12000.
				EndTime += pausedTime;
			}
		}

		public void Stop()
		{
			IsRunning = false;
			IsPaused = false;
			StoppedSignal.Dispatch();
		}

		private IEnumerator RunTimer()
		{
			// Stop clears the paused flag, so a stopped timer leaves the loop at its end time and
			// then skips completion.
			while (IsPaused || GetCurrentTime() < EndTime)
			{
				yield return null;
			}

			if (IsRunning)
			{
				CompleteTimer();
			}
		}

		private void CompleteTimer()
		{
			IsRunning = false;
			CompleteSignal.Dispatch(Parameters);
		}

		public long GetTimeRemaining()
		{
			var remaining = EndTime - GetCurrentTime();
			// While paused this value still falls, because the end time is shifted only on Resume.
			return System.Math.Max(remaining, 0);
		}

		public long GetDuration()
		{
			return Duration;
		}

		private long GetCurrentTime()
		{
			return Mathf.FloorToInt(Time.realtimeSinceStartup * 1000);
		}

		public bool GetIsPaused()
		{
			return IsPaused;
		}

		public void Delete()
		{
			IsRunning = false;
			IsMarkedForDestruction = true;
			// Destroying the component also ends its coroutine.
			DestroyImmediate(this);
		}

		public int GetId()
		{
			return Id;
		}
	}
}
