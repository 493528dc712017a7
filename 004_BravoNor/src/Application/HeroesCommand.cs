/*
 * Base command that writes debug log lines when it is retained and released, including the seconds
 * spent between the two. Retain stores the start time and Release reads it. Messages are built in
 * lambdas, so formatting happens only if the logger evaluates them.
 */
using BravoNor.Engine;
using strange.extensions.command.impl;
using UnityEngine;

namespace BravoNor.Application
{
	public class HeroesCommand : Command
	{
		private float RetainStartTime = 0;
		
		[Inject]
		public ChannelLogger CommandLogger {
			protected get;
			set;
		}
		
		public override void Retain()
		{
			CommandLogger.LogDebug(LogChannels.COMMANDS, () => 
			{
				return string.Format(
					"Retaining {0} command.",
					GetType().Name);
			});
			// The time is taken before base.Retain so that the measured span covers the whole
			// retained period.
			RetainStartTime = Time.realtimeSinceStartup;
			base.Retain();
		}

		public override void Release()
		{
			// If Release runs without an earlier Retain, RetainStartTime is still 0 and the figure
			// equals the time since startup.
			float elapsedTime = Time.realtimeSinceStartup - RetainStartTime;
			CommandLogger.LogDebug(LogChannels.COMMANDS, () =>
			{
				return string.Format(
					"Releasing {0} command after {1} seconds.",
					GetType().Name,
					elapsedTime.ToString("0.0000"));
			});
			base.Release();
		}
	}
}
