/*
 * Works out the time limit for the current turn. It reads the timer config and asks the visual
 * phase model whether a sub-turn is active. It picks the interrupt or main phase time from that,
 * then asks it for the local or opposing player's value.
 */
using BravoNor.Core.Data;

namespace BravoNor.Game
{
	public class TurnTimeProvider
	{
		[Inject]
		public TurnTimerConfigService TimerConfigService { private get; set; }

		[Inject]
		public VisualTurnPhaseModel PhaseModel { private get; set; }

		public virtual long GetTurnTime(TurnTimerParameters timerParameters)
		{
			var time = GetPhaseTime();
			return time.GetTime(timerParameters.IsForLocalPlayer);
		}

		private PhaseTime GetPhaseTime()
		{
			var timerConfig = TimerConfigService.GetConfig();
			// An active sub-turn takes precedence over the main turn phase.
			if (PhaseModel.IsInSubTurn())
			{
				return GetInterruptPhaseTime(timerConfig);
			}
			return GetMainPhaseTime(timerConfig);
		}

		private PhaseTime GetInterruptPhaseTime(TurnTimerConfig timerConfig)
		{
			var phase = PhaseModel.GetCurrentSubTurn();
			switch (phase)
			{
				// Local and opponent phases of the same kind share one configured time, and the
				// player side is chosen later in GetTurnTime.
				case SubTurn.LocalSuperblockPhase:
				case SubTurn.OpponentSuperblockPhase:
					return timerConfig.SuperblockTime;
				case SubTurn.LocalTargetPhase:
				case SubTurn.OpponentTargetPhase:
					return timerConfig.SelectTargetTime;
				// Phases without a configured time get a default-constructed PhaseTime.
				default:
					return new PhaseTime();
			}
		}

		private PhaseTime GetMainPhaseTime(TurnTimerConfig timerConfig)
		{
			var phase = PhaseModel.GetCurrentTurnPhase();
			switch (phase)
			{
				case Turn.PlantMainPhase:
					return timerConfig.PlantMainPhaseTime;
				case Turn.ZombieMainPhase:
					return timerConfig.ZombieMainPhaseTime;
				case Turn.ZombieSurprisePhase:
					return timerConfig.ZombieSurprisePhaseTime;
				case Turn.MulliganPhase:
					return timerConfig.MulliganPhaseTime;
				default:
					return new PhaseTime();
			}
		}
	}
}
