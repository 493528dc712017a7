/*
 * Handles expiry of the main-phase turn timer. On the opponent's timer it raises
 * OpponentTurnTimerComplete on the PvP state machine and then dispatches the wait-for-opponent
 * signal. On the local timer it force-ends the turn, except when the local player's turn is paused
 * by the opponent's interrupt phase.
 */
using BravoNor.Application;
using BravoNor.Core.Utilities;

namespace BravoNor.Game
{
	public class HandleMainPhaseTurnTimerCompleteCommand : HeroesCommand
	{
		[Inject]
		public TurnTimerParameters TimerParameters { private get; set; }
		
		[Inject]
		public GameModel GameModel { private get; set; }

		[Inject]
		public EntityUtils EntityUtils { private get; set; }

		[Inject]
		public GameStateUtils GameStateUtils { private get; set; }

		[Inject]
		public ForceEndTurnSignal ForceEndTurnSignal { private get; set; }

		[Inject]
		public PvpStateMachine StateMachine { private get; set; }

		[Inject]
		public WaitForDisconnectedOpponentSignal WaitForOpponentSignal { private get; set; }

		public override void Execute()
		{
			if (TimerParameters.IsForLocalPlayer)
			{
				// While the opponent is interrupting and the local player still holds the turn
				// timer, expiry is ignored and the turn is not ended.
				if (!AreStillInInterruptPhaseForLocalPlayersTurn())
				{
					ForceEndTurnSignal.Dispatch();
				}
			}
			else
			{
				StateMachine.Event(PvpEvent.OpponentTurnTimerComplete);

				WaitForOpponentSignal.Dispatch();
			}
		}

		private bool AreStillInInterruptPhaseForLocalPlayersTurn()
		{
			// True only when the opponent is in its interrupt phase and the local player is the
			// one with a turn timer.
			var inInterruptPhase = GameStateUtils.IsInterruptPhaseFor(GameModel.OpponentPlayerId);
			return inInterruptPhase && EntityUtils.IsPlayerWithTurnTimer(GameModel.LocalPlayerId);
		}
	}
}
