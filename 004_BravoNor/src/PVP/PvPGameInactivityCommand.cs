/*
 * Ends a PVP game for inactivity. It acts only when the injected inactive time reaches the
 * threshold and the game state is still Playing. In that case it marks connectivity as Defcon2,
 * clears the turn timers, cancels pending poll requests, and only then dispatches the end-game
 * signal.
 */
using BravoNor.Application;
using BravoNor.Core.Utilities;
using BravoNor.Game;
using BravoNor.Multiplayer.Networking;

namespace BravoNor.PVP
{
	public class PvPGameInactivityCommand : HeroesCommand
	{
		[Inject] public float TimeInactive { private get; set; }
		[Inject] public InactiveTimeThresholdDecider TimeThresholdDecider { private get; set; }
		[Inject] public EndGameDueToInactivitySignal EndGameSignal { private get; set; }
		[Inject] public PvpMessagePoller Poller { private get; set; }
		[Inject] public TurnTimerStack TurnTimers { private get; set; }
		[Inject] public GameModel GameModel { private get; set; }
		[Inject] public PvpModel PvpModel { private get; set; }

		public override void Execute()
		{
			if (ShouldStopGameDueToInactivity())
			{
				// The teardown steps come before Dispatch, so the end-game listeners run after
				// timers and polls have already been stopped.
				PvpModel.PlayerConnectivity = Connectivity.Defcon2;
				TurnTimers.Clear();
				Poller.CancelExistingPollRequests();
				EndGameSignal.Dispatch();
			}
		}

		private bool ShouldStopGameDueToInactivity()
		{
			// The threshold check comes first. Both conditions must hold, so a game that is not
			// Playing is never ended here.
			return TimeThresholdDecider.HasExceededThreshold(TimeInactive) && GameModel.GameState == GameState.Playing;
		}
	}
}
