using System;

namespace LanroNix.Utilities
{
	/// <summary>
	/// Timer class.
	/// </summary>
	public class Timer : ITimer
	{
		private DateTime startTime;
		private int timeoutMilliseconds;

		/// <summary>
		/// Constructor
		/// </summary>
		public Timer()
		{
		}
		
		/// <summary>
		/// Starts the timer.
		/// </summary>
		/// <param name="timeoutSeconds">The amount of time, in seconds.</param>
		public void Start(int timeoutSeconds)
		{
			Start((float)timeoutSeconds);
		}

		/// <summary>
		/// Starts the timer.
		/// </summary>
		/// <param name="timeoutSeconds">The amount of time, in seconds.</param>
		public void Start(float timeoutSeconds)
		{
			startTime = Now();
			// Fractional seconds are kept to the millisecond, so 1.5 becomes 1500. Casting to int
			// truncates, so 0.0004 becomes 0.
			timeoutMilliseconds = (int) (timeoutSeconds * 1000);
		}

		/// <returns><c>true</c>, if the time has elapsed, else <c>false</c></returns>
		public bool TimeoutExceeded()
		{
			// A timeout of zero or less never expires, and neither does a timer that was never
			// started.
			if (timeoutMilliseconds > 0)
			{
				// Strictly greater than, so the timeout counts as exceeded only after the full
				// duration has passed.
				return (Now() - startTime).TotalMilliseconds > timeoutMilliseconds;
			}
		
			return false;
		}
		
		/// Returns the current time
		protected virtual DateTime Now()
		{
			return DateTime.UtcNow;
		}
	}
}
