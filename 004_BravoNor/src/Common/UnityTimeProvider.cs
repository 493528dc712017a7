/*
 * Exposes Unity's unscaled time and real time since startup through virtual methods that
 * subclasses can override.
 */
using System;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.Common
{
	public class UnityTimeProvider : TimeProvider
	{
		public UnityTimeProvider() : base()
		{
		}

		public virtual float GetUnscaledTime()
		{
			return Time.unscaledTime;
		}

		public virtual float GetRealTimeSinceStartup()
		{
			return Time.realtimeSinceStartup;
		}
	}
}
