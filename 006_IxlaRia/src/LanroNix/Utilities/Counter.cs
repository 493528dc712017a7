/*
 * Tells whether a set duration has passed since construction or the last Reset, reading UTC time
 * through an overridable clock.
 */
using System;

using UnityEngine;

namespace LanroNix.Utilities
{
	public class Counter
	{
		protected DateTime startTime;
		protected TimeSpan duration;

		public Counter()
		{
			startTime = Now();
			duration = TimeSpan.Zero;
		}

		public Counter(TimeSpan duration)
			: this()
		{
			this.duration = duration;
		}

		public bool Expired()
		{
			// With a zero duration, as the parameterless constructor sets, this is true at once.
			return startTime.Add(duration) <= Now();
		}

		public void Reset()
		{
			startTime = Now();
		}

		/// <summary>
		/// Subclasses can override this to supply a fixed clock.
		/// </summary>
		protected virtual DateTime Now()
		{
			return System.DateTime.UtcNow;
		}
	}
}
