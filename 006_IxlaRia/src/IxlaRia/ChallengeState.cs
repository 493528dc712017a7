namespace IxlaRia
{
	/// <summary>
	/// One friend challenge: its id, the other player, each side's game metadata and the status.
	/// </summary>
	public class ChallengeState
	{
		public string ChallengeID;
		public string PersonaID;
		public string GameMetadataPlayer;
		public string GameMetadataOpponent;
		public ChallengeStatus Status = ChallengeStatus.None;
	}
}
