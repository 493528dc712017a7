/*
 * Plays a hero block card draw for the player whose view is found by PlayerId. It sets the draw
 * trigger and listens for two things: the card being shown, and either card-spawning state being
 * exited. Showing the card lets the queue yield early through CanYield. The exit of either
 * spawning state unregisters both handlers, sends the exit trigger and completes the animation.
 */
using BravoNor.Common;

namespace BravoNor.Game
{
	public class FinishBlockAnimation : EffectAnimation
	{
		public int PlayerId;
		private HeroBlockAnimator BlockAnimator;
		private bool CanDrawCard;
		private bool IsComplete;

		[Inject]
		public EntityViewMapper ViewMapper { private get; set; }

		public override bool IsCompleted()
		{
			return IsComplete;
		}

		public override bool CanYield()
		{
			// Once the card has been shown, later animations may start even though this one has
			// not finished.
			return IsComplete || CanDrawCard;
		}

		protected override void OnStarted()
		{
			PlayerView playerView = ViewMapper.GetViewObject<PlayerView>(PlayerId);
			BlockAnimator = playerView.GetHeroView().GetBlockAnimator();

			BlockAnimator.OnShowCardSignal.AddListener(HandleDrawCard);

			StateMachineBehaviourListener stateChangeListener = BlockAnimator.GetStateChangeListener();

			// Both the up and down spawning states are registered, so completion follows whichever
			// one the animator plays.
			stateChangeListener.RegisterExitAction (AnimatorStates.BlockCardSpawningStateDown.Id, HandleDrawAnimationComplete);
			stateChangeListener.RegisterExitAction (AnimatorStates.BlockCardSpawningStateUp.Id, HandleDrawAnimationComplete);

			BlockAnimator.SetTrigger(AnimatorParameters.DrawTrigger);
		}

		private void HandleDrawCard()
		{
			// Unsubscribes on the first call so the flag is set only once.
			BlockAnimator.OnShowCardSignal.RemoveListener(HandleDrawCard);
			CanDrawCard = true;
		}

		private void HandleDrawAnimationComplete(object sender, StateMachineBehaviourListener.AnimatorEventArgs e)
		{
			StateMachineBehaviourListener stateChangeListener = BlockAnimator.GetStateChangeListener();
			// Both exit actions are removed on the first exit, so a later exit of the other state
			// cannot complete the animation twice.
			stateChangeListener.UnRegisterExitAction (AnimatorStates.BlockCardSpawningStateDown.Id, HandleDrawAnimationComplete);
			stateChangeListener.UnRegisterExitAction (AnimatorStates.BlockCardSpawningStateUp.Id, HandleDrawAnimationComplete);

			// Removed here too in case the state exits before the card-shown signal ever fired.
			BlockAnimator.OnShowCardSignal.RemoveListener(HandleDrawCard);
			BlockAnimator.SetTrigger(AnimatorParameters.ExitTrigger);
			Complete();
		}

		private void Complete()
		{
			IsComplete = true;
			CompleteSignal.Dispatch(this);
		}
	}
}
