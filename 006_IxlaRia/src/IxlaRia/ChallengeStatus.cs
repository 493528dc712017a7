using System.ComponentModel;

namespace IxlaRia
{
	/// <summary>
	/// Where a friend challenge stands, seen from this player. The descriptions are the telemetry
	/// names.
	/// </summary>
	public enum ChallengeStatus
	{
		[Description("None")]
		None,
		[Description("Preparing")]
		Preparing,
		[Description("ChallengeSent")]
		ChallengeSent,
		[Description("ChallengeReceived")]
		ChallengeReceived,
		[Description("ChallengeAccepted")]
		ChallengeAccepted,
		[Description("ChallengeDeclined")]
		ChallengeDeclined,
		[Description("ChallengeCanceled")]
		ChallengeCanceled
	}
}
