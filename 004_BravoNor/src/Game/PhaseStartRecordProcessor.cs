/*
 * Turns engine phase records into queued turn-state animations and phase signals. Each phase-start
 * handler adds an UpdateTurnStateAnimation before dispatching its signal, so listeners such as
 * PhaseIndicatorMediator add their own animations after the turn-state change. Choose-target
 * records open and close a sub-turn in the same way, while a phase-resume record defers its signal
 * inside a queued action.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Records;
using BravoNor.Game;
using BravoNor.PVP;
using BravoNor.Utilities;

namespace BravoNor.Game
{
	public class PhaseStartRecordProcessor
	{
		[Inject]
		public PlantMainPhaseStartSignal PlantMainPhaseStartSignal { private get; set; }

		[Inject]
		public ZombieMainPhaseStartSignal ZombieMainPhaseStartSignal { private get; set; }

		[Inject]
		public ZombieSurprisePhaseStartSignal ZombieSurprisePhaseStartSignal { private get; set; }

		[Inject]
		public PhaseResumeSignal PhaseResumeSignal { private get; set; }

		[Inject]
		public DrawHandStartSignal OnDrawHandStartSignal { private get; set; }

		[Inject]
		public DrawHandEndSignal DrawHandEndSignal { private get; set; }

		[Inject]
		public MulliganPhaseStartSignal MulliganPhaseStartSignal { private get; set; }

		[Inject]
		public GameModel GameModel { private get; set; }

		[Inject]
		public ChooseTargetPhaseStartSignal ChooseTargetPhaseStartSignal { private get; set; }

		[Inject]
		public ChooseTargetPhaseEndSignal ChooseTargetPhaseEndSignal { private get; set; }

		[Inject]
		public EffectAnimationQueue EffectAnimationQueue { private get; set; }

		[Inject]
		public EffectAnimationFactory EffectAnimationFactory { private get; set; }

		[Inject]
		public PvpStateMachine PvpStateMachine { private get; set; }

		public void ProcessDrawHandPhaseStartRecord(DrawHandPhaseStartRecord record)
		{
			AddUpdateTurnStateAnimation(Turn.StartingPhase);
			OnDrawHandStartSignal.Dispatch();
		}

		/// <summary>
		/// Only the signal is sent; no turn-state animation is queued for the end of the draw.
		/// </summary>
		public void ProcessDrawHandPhaseEndRecord(DrawHandPhaseEndRecord record)
		{
			DrawHandEndSignal.Dispatch();
		}

		public void ProcessMulliganPhaseStartRecord(MulliganPhaseStartRecord record)
		{
			// The PvP state machine is advanced before the mulligan animation is queued and the
			// signal is sent.
			this.PvpStateMachine.Event(PvpEvent.StartMulligans);
			AddUpdateTurnStateAnimation(Turn.MulliganPhase);

			MulliganPhaseStartSignal.Dispatch();
		}

		public void ProcessPlantMainPhaseStartRecord(PlantMainPhaseStartRecord record)
		{
			AddUpdateTurnStateAnimation(Turn.PlantMainPhase);
			PlantMainPhaseStartSignal.Dispatch();
			// The local hero gets an idle-thinking animation only in its own side's main phase:
			// plants here, zombies below.
			if (GameModel.IsLocalPlayerPlants()) {
				CreateAndAddPlayerIdleThinkingAnimation();
			}
		}

		public void ProcessZombieMainPhaseStartRecord(ZombieMainPhaseStartRecord record)
		{
			AddUpdateTurnStateAnimation(Turn.ZombieMainPhase);
			ZombieMainPhaseStartSignal.Dispatch();
			if (!GameModel.IsLocalPlayerPlants()) {
				CreateAndAddPlayerIdleThinkingAnimation();
			}
		}

		public void ProcessZombieSurprisePhaseStartRecord(ZombieSurprisePhaseStartRecord record)
		{
			AddUpdateTurnStateAnimation(Turn.ZombieSurprisePhase);

			// We don't actually start the surprise phase here, we start it in the presentation.
			ZombieSurprisePhaseStartSignal.Dispatch();
		}

		public void ProcessPhaseResumeRecord(PhaseResumeRecord record)
		{
			// Unlike the other signals, PhaseResumeSignal is dispatched only when the queue runs
			// this action, after the animations already added.
			var animation = EffectAnimationFactory.CreateEffectAnimation<ExecuteActionEffectAnimation>();
			animation.Action = DispatchPhaseResumeSignal;
			EffectAnimationQueue.AddAnimation(animation);
		}

		private void DispatchPhaseResumeSignal()
		{
			PhaseResumeSignal.Dispatch();
		}

		public void ProcessChooseTargetPhaseStartRecord(ChooseTargetPhaseStartRecord record)
		{
			bool isLocal = IsRecordForLocalPlayer(record);
			// The sub-turn reflects whose target choice it is: the local player's or the
			// opponent's.
			SubTurn subTurn = isLocal ? SubTurn.LocalTargetPhase : SubTurn.OpponentTargetPhase;

			AddStartSubTurnStateAnimation(subTurn);
			ChooseTargetPhaseStartSignal.Dispatch();
		}

		public void ProcessChooseTargetPhaseEndRecord(ChooseTargetPhaseEndRecord record)
		{
			// The end record carries no player, so this just closes the current sub-turn.
			AddEndSubTurnStateAnimation();
			ChooseTargetPhaseEndSignal.Dispatch();
		}

		private void CreateAndAddPlayerIdleThinkingAnimation()
		{
			var animation = EffectAnimationFactory.CreateEffectAnimation<HeroIdleEffectAnimation>();
			// This is always the local player's id; the two main-phase handlers decide whether it
			// is that player's phase.
			animation.PlayerId = GameModel.LocalPlayerId;
			animation.IdleType = IdleType.IdleThinking;
			EffectAnimationQueue.AddAnimation(animation);
		}

		private void AddUpdateTurnStateAnimation(Turn newPhase)
		{
			var updateTurnStateAnimation = EffectAnimationFactory.CreateEffectAnimation<UpdateTurnStateAnimation>();
			updateTurnStateAnimation.NewTurnState = newPhase;
			EffectAnimationQueue.AddAnimation(updateTurnStateAnimation);
		}

		private void AddStartSubTurnStateAnimation(SubTurn newPhase)
		{
			var updateTurnStateAnimation = EffectAnimationFactory.CreateEffectAnimation<StartSubTurnStateAnimation>();
			updateTurnStateAnimation.NewTurnState = newPhase;
			EffectAnimationQueue.AddAnimation(updateTurnStateAnimation);
		}

		private void AddEndSubTurnStateAnimation()
		{
			var updateTurnStateAnimation = EffectAnimationFactory.CreateEffectAnimation<EndSubTurnStateAnimation>();
			EffectAnimationQueue.AddAnimation(updateTurnStateAnimation);
		}

		private bool IsRecordForLocalPlayer(DataBagRecord record)
		{
			// A record without a PlayerId reads as -1, which is passed to IsLocalPlayer unchanged.
			int playerId = record.GetValue(RecordKey.PlayerId, -1);
			return GameModel.IsLocalPlayer(playerId);
		}
	}
}
