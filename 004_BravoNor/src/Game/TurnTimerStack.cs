/*
 * Keeps nested turn timers so that only the top one counts down. Push pauses the current top and
 * Pop stops the top and resumes the one below.
 */
using System.Collections.Generic;

namespace BravoNor.Game
{
	public class TurnTimerStack
	{

		private readonly List<TurnTimer> Timers = new List<TurnTimer>();

		private void ResumeTopTimer()
		{
			var timer = Peek();
			if (timer != null)
			{
				timer.Resume();
			}
		}

		private void PauseTopTimer()
		{
			var timer = Peek();
			if (timer != null)
			{
				timer.Pause();
			}
		}

		public virtual void Push(TurnTimer timer)
		{
			PauseTopTimer();
			Timers.Add(timer);
		}

		public virtual TurnTimer Pop()
		{
			var timer = Peek();
			if (timer != null)
			{
				Timers.Remove(timer);
				timer.Stop();
			}
			// The new top is resumed even when the stack was empty. Resuming a timer that is not
			// paused has no effect.
			ResumeTopTimer();
			return timer;
		}

		public TurnTimer Peek()
		{
			return Timers.Count == 0 ? null : Timers[Timers.Count - 1];
		}

		private void StopAll()
		{
			foreach (var timer in Timers)
			{
				timer.Stop();
			}
		}

		public virtual void Clear()
		{
			StopAll();
			Timers.Clear();
		}

		public virtual void Remove(TurnTimer timer)
		{
			TurnTimer top = Peek();
			// Only removal of the top goes through Pop, so only that path stops the timer and
			// resumes the next one.
			if (timer == top)
			{
				Pop();
				return;
			}
			else
			{
				// A timer that is not on top is dropped without being stopped, and it stays
				// paused.
				Timers.Remove(timer);
			}
		}
	}
}
