/*
 * Handles expiry of the mulligan timer for both players at once. The local and opponent checks are
 * independent, so a single run can both force-end the local mulligan and dispatch the
 * wait-for-opponent signal. MulliganTimerComplete is raised on the state machine afterwards in
 * every case.
 */
using BravoNor.Application;
using BravoNor.Core.Utilities;

namespace BravoNor.Game
{
    public class HandleMulliganPhaseTurnTimerCompleteCommand : HeroesCommand
    {
		[Inject]
		public GameModel GameModel { private get; set; }

		[Inject]
		public EntityUtils EntityUtils { private get; set; }

		[Inject]
		public ForceEndTurnSignal ForceEndTurnSignal { private get; set; }

		[Inject]
		public WaitForDisconnectedOpponentSignal WaitForOpponentSignal { private get; set; }

		[Inject]
		public PvpStateMachine StateMachine { private get; set; }

		public override void Execute()
		{
			ForceEndMulliganForLocalPlayerIfNeeded();
			WaitForOpponentIfNeeded();

			// Raised whether or not either player still needed to mulligan.
			StateMachine.Event(PvpEvent.MulliganTimerComplete);
		}

		private void ForceEndMulliganForLocalPlayerIfNeeded()
		{
			var localPlayerNeedsToMulligan = LocalPlayerNeedsToMulligan();
			if (localPlayerNeedsToMulligan)
			{
				ForceEndTurnSignal.Dispatch();
			}
		}

		private void WaitForOpponentIfNeeded()
		{
			var opponentPlayerNeedsToMulligan = OpponentPlayerNeedsToMulligan();
			if (opponentPlayerNeedsToMulligan)
			{
				WaitForOpponentSignal.Dispatch();
			}
		}

		private bool LocalPlayerNeedsToMulligan()
		{
			// Asks whether the player can still mulligan, which is taken as not yet having
			// finished.
			var localPlayerNeedsToMulligan = EntityUtils.IsPlayerThatCanMulligan(GameModel.LocalPlayerId);
			return localPlayerNeedsToMulligan;
		}

		private bool OpponentPlayerNeedsToMulligan()
		{
			var opponentPlayerNeedsToMulligan = EntityUtils.IsPlayerThatCanMulligan(GameModel.OpponentPlayerId);
			return opponentPlayerNeedsToMulligan;
		}
    }
}
