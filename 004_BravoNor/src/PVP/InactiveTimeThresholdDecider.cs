/*
 * Decides whether a PVP player has been inactive too long. It compares against a threshold read
 * from the GATS environment property, which defaults to 45 seconds.
 */
using BravoNor.Common;

namespace BravoNor.PVP
{
	public class InactiveTimeThresholdDecider
	{
		const string PVP_INACTIVITYTIME = "PvpInactivityTime";
		public const int DEFAULT_SECONDS = 45;
		[Inject] public GatsClientInterface GatsClient { private get; set; }

		public virtual bool HasExceededThreshold(float timeInactive)
		{
			int thresholdSec = GatsClient.GetEnvironmentIntegerProperty(PVP_INACTIVITYTIME, DEFAULT_SECONDS);
			// The comparison is inclusive: with the default 45, an inactive time of 45.0 exceeds
			// the threshold but 44.9 does not.
			return timeInactive >= thresholdSec;
		}
	}
}
