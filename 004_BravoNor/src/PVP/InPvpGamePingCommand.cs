/*
 * Sends an in-game PVP ping. The ping carries four extra stats: the matchmaking ticket as MatchID,
 * the injected round count, the match-progress session GUID, and the InGame event name. Ping is
 * called only after all four stats are set.
 */
using BravoNor.Application;
using BravoNor.CopernicusEvents;
using BravoNor.Matchmaking;
using BravoNor.Multiplayer.Networking;

namespace BravoNor.PVP
{
	public class InPvpGamePingCommand : HeroesCommand
	{
		[Inject] public Pinger PingTracker { private get; set; }
		[Inject] public PvpModel PvpModel { private get; set; }
		/// <summary>
		/// The round count arrives as a plain injected int, not through a model.
		/// </summary>
		[Inject] public int Rounds{ private get; set; }
		[Inject] public PvPMatchProgressTracker PvPMatchProgressTracker { private get; set; }

		public override void Execute()
		{
			PingTracker.AdditionalStats("MatchID", PvpModel.MatchmakingTicket);
			PingTracker.AdditionalStats("NumberOfRounds", Rounds);
			PingTracker.AdditionalStats("PvPSessionID", PvPMatchProgressTracker.SessionGuid);
			PingTracker.AdditionalStats("Event", PvPMatchProgressMetricsEvent.InGame.ToString());
			PingTracker.Ping();
		}
	}
}
