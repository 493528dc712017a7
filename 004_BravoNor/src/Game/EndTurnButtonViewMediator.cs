using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Editor;
using BravoNor.Engine;
using BravoNor.Utilities;
using System;
using System.Collections.Generic;
using strange.extensions.mediation.impl;

namespace BravoNor.Game
{
	/// <summary>
	/// Mediator between the end-turn button view and game signals; button state changes go through
	/// a state machine built in OnRegister, so the events here only request transitions.
	/// </summary>
	public class EndTurnButtonViewMediator : Mediator, EndTurnButtonHandler
	{
		/// <summary>
		/// Replaced in OnRegister by the builder's machine; this initial instance only keeps the
		/// field non-null before registration.
		/// </summary>
		private GenericStateMachine<EndTurnStates, EndTurnEvents> SafetyMachine = new GenericStateMachine<EndTurnStates, EndTurnEvents>();

		public EndTurnButtonViewMediator ()
		{
		}

		[Inject] public EndTurnSignal EndTurnSignal { private get; set; }
		[Inject] public GameInputStateChangedSignal InputStateChangedSignal { private get; set; }
		[Inject] public GameStateUtils GameStateUtils { private get; set; }
		[Inject] public VisualTurnPhaseModel VisualTurnPhaseModel { private get; set; }
		[Inject] public PlayCache PlayCache { private get; set; }
		[Inject] public GameModel GameModel { private get; set; }
		[Inject] public CardTypeUtils CardTypeUtils { private get; set; }
		[Inject] public CurrentNodeConfigGrabber Graboid { private get; set; }

		[Inject] public GenericSoundSignal SoundSignal { private get; set; } 
		[Inject] public EffectAnimationFactory EffectAnimationFactory { private get; set; }
		[Inject] public EffectAnimationQueue EffectAnimationQueue { private get; set; }

		// Phase Signals
		[Inject] public ZombieMainPhaseStartSignal OnZombieMainPhaseStartSignal { private get; set; }
		[Inject] public PlantMainPhaseStartSignal OnPlantMainPhaseStartSignal { private get; set; }
		[Inject] public ZombieSurprisePhaseWantsInputSignal OnZombieSurprisePhaseReallyStartedSignal { private get; set; }
		[Inject] public PhaseResumeSignal PhaseResumeSignal { private get; set; }

		// SubTurns invalidate end turn button changes
		[Inject] public ChooseTargetPhaseStartSignal ChooseTargetPhaseStartSignal { private get; set; }
		[Inject] public PlaySuperblockPhaseStartSignal PlaySuperblockPhaseStartSignal { private get; set; }

		[Inject] public EndTurnButtonMachineBuilder MachineBuilder { private get; set; }
		[Inject] public EndTurnButtonView ButtonView { private get; set; }

		[Inject] public TriedToEndTurnSignal TriedToEndTurnSignal { private get; set; }
		[Inject] public TurnForcedToEndSignal TurnForcedToEndSignal { private get; set; }
		[Inject] public FTUEMessageTracker FTUEMessageTracker { private get; set; }

		/// <summary>
		/// Every listener added here must be removed in OnRemove with the same delegate, or the
		/// signals keep calling into a removed mediator.
		/// </summary>
		public override void OnRegister()
		{
			this.InputStateChangedSignal.AddListener (InputStateChanged);
			this.OnZombieMainPhaseStartSignal.AddListener (ZombieMain);
			this.OnPlantMainPhaseStartSignal.AddListener (PlantMain);
			this.OnZombieSurprisePhaseReallyStartedSignal.AddListener (ZombieSurprise);
			this.ChooseTargetPhaseStartSignal.AddListener (ChooseTargetStart);
			this.PlaySuperblockPhaseStartSignal.AddListener (SuperblockStart);
			this.PhaseResumeSignal.AddListener (ReturnToRegularPhase);
			this.ButtonView.EndTurnButtonSignal.AddListener (EndTurnButtonPressed);
			this.ButtonView.EndTurnButtonUpSignal.AddListener (EndTurnButtonReleased);
			this.TurnForcedToEndSignal.AddListener (HandleTurnForcedToEnd);

			// Built last, after listeners are attached, and passed this mediator so its states can
			// call SetDone, EndTurn and the other public handlers.
			this.SafetyMachine = this.MachineBuilder.BuildStateMachine (this);
		}

		public override void OnRemove()
		{
			this.InputStateChangedSignal.RemoveListener (InputStateChanged);
			this.OnZombieMainPhaseStartSignal.RemoveListener (ZombieMain);
			this.OnPlantMainPhaseStartSignal.RemoveListener (PlantMain);
			this.OnZombieSurprisePhaseReallyStartedSignal.RemoveListener (ZombieSurprise);
			this.ChooseTargetPhaseStartSignal.RemoveListener (ChooseTargetStart);
			this.PlaySuperblockPhaseStartSignal.RemoveListener (SuperblockStart);
			this.PhaseResumeSignal.RemoveListener (ReturnToRegularPhase);
			this.ButtonView.EndTurnButtonSignal.RemoveListener (EndTurnButtonPressed);
			this.ButtonView.EndTurnButtonUpSignal.RemoveListener (EndTurnButtonReleased);
			this.TurnForcedToEndSignal.RemoveListener (HandleTurnForcedToEnd);
		}

		/// <summary>
		/// The touch-down sound plays on every press, even when the press is ignored because it is
		/// not the local player's card-playing turn.
		/// </summary>
		private void EndTurnButtonPressed()
		{
			this.SoundSignal.Dispatch(GenericSoundData.GetInstance("Play_UI_Game_DoneButton_TouchDown"));
			if (DoesButtonCareAboutCurrentCoreGameState())
			{
                // In a tutorial that requires every playable card to be played, a press with such
                // cards left only raises the tried-to-end signal instead of ending the turn.
                if (FTUEWantsYouToStop())
                {
					DispatchTriedToEndTurnSignal();
                }
                else
                {
					this.SafetyMachine.Event (EndTurnEvents.TurnEnded);
                }
            }
		}

		/// <summary>
		/// True only when the current node config demands all cards be played and at least one
		/// playable card is not a superpower.
		/// </summary>
		private bool FTUEWantsYouToStop()
        {
			bool mustPlayAllPlayableCards = this.Graboid.GrabCurrentConfig().MustPlayAllPlayableCards;
			return mustPlayAllPlayableCards && HasFTUEPlayableCards();
        }

		private void EndTurnButtonReleased()
		{
			this.SoundSignal.Dispatch(GenericSoundData.GetInstance("Play_UI_Game_DoneButton_TouchUp"));
		}

        /// <summary>
        /// Superpowers are skipped, so a hand whose only playable cards are superpowers does not
        /// block ending the turn. An empty list gives false.
        /// </summary>
        private bool HasFTUEPlayableCards()
        {
			List<int> playableCards = this.PlayCache.GetPlayableCards();
			foreach(int cardID in playableCards)
            {
				if (!CardTypeUtils.IsSuperPower(cardID))
				{
					return true;
                }
            }
			return false;
        }

		public void SetDone()
		{
			this.ButtonView.SetDone ();
		}

		public void DisableButtonTemporarily()
		{
			this.ButtonView.EndTurn ();
		}

		public void SetOptionalEarlyEnd()
		{
			this.ButtonView.SetOptionalEarlyEnd ();
		}

		/// <summary>
		/// Suppressed while any tutorial message is visible, so repeated presses do not stack
		/// prompts on top of one already shown.
		/// </summary>
		public void DispatchTriedToEndTurnSignal()
        {
			if (!this.FTUEMessageTracker.AreAnyMessagesVisible())
            {
				this.TriedToEndTurnSignal.Dispatch();
			}
		}

		/// <summary>
		/// The end-turn signal is queued as an animation rather than dispatched now, so it fires
		/// only after animations already in the queue have played.
		/// </summary>
		public void EndTurn()
		{
			this.ButtonView.EndTurn ();
			this.SoundSignal.Dispatch(GenericSoundData.GetInstance("Play_UI_Game_DoneButton_TouchClick"));

			ExecuteActionEffectAnimation animation = this.EffectAnimationFactory.CreateEffectAnimation<ExecuteActionEffectAnimation> ();
			animation.Action = this.EndTurnSignal.Dispatch;
			this.EffectAnimationQueue.AddAnimation (animation);
		}

		/// <summary>
		/// Visual check: the local player's phase as shown on screen, and not inside a sub-turn
		/// such as target choice or superblock.
		/// </summary>
		private bool DoesButtonVisuallyCareAboutCurrentPhase()
		{
			return VisualTurnPhaseModel.IsLocalPlayerPhaseCurrently() && !VisualTurnPhaseModel.IsInSubTurn();
		}

		/// <summary>
		/// Core-state check: the game state itself is in the card-playing phase and it is the local
		/// player's turn.
		/// </summary>
		private bool DoesButtonCareAboutCurrentCoreGameState()
		{
			return GameStateUtils.IsPlayCardPhase() && GameStateUtils.IsPlayerTurn(GameModel.LocalPlayerId);
		}

		// When the input state changes, reevaluate whether or not the button can be tapped... 
		// the input state might really be the more appropriate state given that the server 
		// is really who decides if there are any playabble cards left.
		public void InputStateChanged(GameInputState newState)
		{
			// NotAccepted always disables, whatever the phase; other states re-evaluate only when
			// both the visual and core checks agree.
			if (newState == GameInputState.NotAccepted)
			{
				this.SafetyMachine.Event (EndTurnEvents.DisableInput);
			}
			else if (DoesButtonVisuallyCareAboutCurrentPhase() && DoesButtonCareAboutCurrentCoreGameState())
			{
				if (PlayCache.HasPlayableCards())
				{
					this.SafetyMachine.Event (EndTurnEvents.CardsPlayable);
				}
				else
				{
					this.SafetyMachine.Event (EndTurnEvents.NoCardsPlayable);
				}
			}
		}

		// If the visual turns switches back to the appropriate player,
		// update the button state.
		public  void ZombieMain()
		{
			// Zombie main phase matters only to a zombie player, so plants players ignore it.
			if (!this.GameModel.IsLocalPlayerPlants ())
			{
				this.AddButtonEnableEffectAnimation (EndTurnSpriteStates.MainPhase, EndTurnEvents.CardsPlayable, EndTurnEvents.NoCardsPlayable);
			}
		}

		// If the visual turns switches back to the appropriate player,
		// update the button state.
		public  void PlantMain()
		{
			if (this.GameModel.IsLocalPlayerPlants ())
			{
				this.AddButtonEnableEffectAnimation (EndTurnSpriteStates.MainPhase, EndTurnEvents.CardsPlayable, EndTurnEvents.NoCardsPlayable);
			}
		}

		// If the visual turns switches back to the appropriate player,
		// update the button state.  This only happens during the tricks
		// phase.
		public void ZombieSurprise ()
		{
			if (!this.GameModel.IsLocalPlayerPlants ()) 
			{
				this.AddButtonEnableEffectAnimation (EndTurnSpriteStates.TricksPhase, EndTurnEvents.CardsPlayable, EndTurnEvents.NoCardsPlayable);
			}
		}

		// SubTurns invalidate end turn button changes, so we manually disable the button
		// here and then reenable it when the subturn ends in a different way than 
		// the player ending their turn
		public void ChooseTargetStart()
		{
			SafetyMachine.Event (EndTurnEvents.TurnInterruptedByOtherPhase);
		}

		// SubTurns invalidate end turn button changes, so we manually disable the button
		// here and then reenable it when the subturn ends in a different way than 
		// the player ending their turn
		public void SuperblockStart()
		{
			SafetyMachine.Event (EndTurnEvents.TurnInterruptedByOtherPhase);
		}

		// SubTurns invalidate end turn button changes.  We will try to 
		// figure out what to do after the subturn in case we turned it off,
		// and then we'll adjust it.
		public void ReturnToRegularPhase()
		{
			if (DoesButtonVisuallyCareAboutCurrentPhase ())
			{
				// KeepOldValue leaves the sprite as it was before the sub-turn; the resume events
				// restore the early-end or done state rather than starting a phase afresh.
				this.AddButtonEnableEffectAnimation (EndTurnSpriteStates.KeepOldValue, 
					EndTurnEvents.ResumeOptionalEarlyEnd, EndTurnEvents.ResumeDone);
			}
		}

		/// <summary>
		/// Queues the re-enable instead of applying it now, so the button changes only when earlier
		/// animations reach it. A button press cancels the queued animation through the canceller.
		/// </summary>
		private void AddButtonEnableEffectAnimation (EndTurnSpriteStates spriteState, EndTurnEvents playableCardsEvent, EndTurnEvents noPlayableCardsEvent)
		{
			ActivateEndButtonEffectAnimation effectAnimation = this.EffectAnimationFactory.CreateEffectAnimation<ActivateEndButtonEffectAnimation>();
			effectAnimation.SetupCanceller(ButtonView.EndTurnButtonSignal);
			effectAnimation.SafetyMachine = SafetyMachine;
			effectAnimation.View = ButtonView;
			effectAnimation.SpriteState = spriteState;
			effectAnimation.PlayableCardsEvent = playableCardsEvent;
			effectAnimation.NoPlayableCardsEvent = noPlayableCardsEvent;
			EffectAnimationQueue.AddAnimation(effectAnimation);
		}

		private void HandleTurnForcedToEnd()
		{
			SafetyMachine.Event(EndTurnEvents.ForceEndTurn);
		}
	}
}
