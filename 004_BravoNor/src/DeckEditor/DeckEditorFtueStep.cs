/*
 * Defines the tutorial steps that the script controller runs one at a time. StartStep receives the
 * controller and a callback, and calling that callback makes the controller remove the step and
 * start the next one. Immediate steps do their work and call the callback at once. Waiting steps
 * store the callback and call it from OnDeckContentsChanged, which the controller forwards only to
 * the current first step. A step that returns without calling the callback leaves the remaining
 * steps unstarted.
 */
using System;
using BravoNor.CopernicusEvents;
using BravoNor.Engine.Data;
using BravoNor.Game;
using BravoNor.Progression;
using BravoNor.Tutorial;
using UnityEngine;

namespace BravoNor.DeckEditor
{
	/* ================================================================
	 * Base class
	 * ================================================================ */

	public class DeckEditorFtueStep : ScriptableObject
	{
		/// <summary>
		/// The base never calls onComplete. A subclass must call it, either at once or later, for
		/// the script to advance.
		/// </summary>
		public virtual void StartStep(DeckEditorFtueFromScriptController controller, Action onComplete) { }
		public virtual void OnDeckContentsChanged() { }
	}

	/* ================================================================
	 * Do-whatever-you-want steps
	 * ================================================================ */

	public class DeckEditorFtueStepClearBouncingArrows : DeckEditorFtueStep
	{
		public override void StartStep(DeckEditorFtueFromScriptController controller, Action onComplete)
		{
			controller.ClearAllBouncingArrows();
			onComplete();
		}
	}

	public class DeckEditorFtueStepCollapseUnderlays : DeckEditorFtueStep
	{
		public override void StartStep(DeckEditorFtueFromScriptController controller, Action onComplete)
		{
			controller.DeckEditorView.CardScreenPanelManager.CollapseAllButtonUnderlays();
			onComplete();
		}
	}

	public class DeckEditorFtueStepCompleteFunnelStep : DeckEditorFtueStep
	{
		public CopernicusFunnelEventsVersionThree Event;
		public override void StartStep(DeckEditorFtueFromScriptController controller, Action onComplete)
		{
			controller.FunnelProgressTracker.CompleteEvent(Event);
			onComplete();
		}
	}

	public class DeckEditorFtueStepMarkFtueDone : DeckEditorFtueStep
	{
		public override void StartStep(DeckEditorFtueFromScriptController controller, Action onComplete)
		{
			// Only the three deck-builder tutorial stages add a tag. Any other progress adds none,
			// but the step still saves and completes.
			switch (controller.ProgressionUtility.GetPlantFtueProgress())
			{
				case PlantFtueProgress.InDeckbuilderTutorial1:
					controller.UserService.Tag(UserTag.HasCompletedDeckbuilderFtue1);
					break;
				case PlantFtueProgress.InDeckbuilderTutorial2:
					controller.UserService.Tag(UserTag.HasCompletedDeckbuilderFtue2);
					break;
				case PlantFtueProgress.InDeckbuilderTutorial3:
					controller.UserService.Tag(UserTag.HasCompletedDeckbuilderFtue3);
					break;
			}
			controller.UserService.Save();
			onComplete();
		}
	}

	public class DeckEditorFtueStepProgressToNextScreen : DeckEditorFtueStep
	{
		public override void StartStep(DeckEditorFtueFromScriptController controller, Action onComplete)
		{
			if (controller.ProgressionUtility.GetPlantFtueProgress() == PlantFtueProgress.Done)
			{
				// the plant narrative moments script takes it from here
				controller.ShowPlantNarrativeMomentSignal.Dispatch();
				// Returns without calling onComplete, so no later steps in this script are
				// started.
				return;
			}

			// Progress to the next level
			controller.ProgressionUtility.SetGameConfigWithFtueProgression();
			// This branch also never calls onComplete; the game screen takes over from the
			// tutorial.
			controller.ShowGameSignal.Dispatch();
		}
	}

	public class DeckEditorFtueStepSaveAsDefaultDeck : DeckEditorFtueStep
	{
		public override void StartStep(DeckEditorFtueFromScriptController controller, Action onComplete)
		{
			controller.DoEverythingRelatedToDeckValidation();
			onComplete();
		}
	}

	public class DeckEditorFtueStepShowBouncingArrowOnCard : DeckEditorFtueStep
	{
		public int CardId;
		public CardLocation Location;

		public override void StartStep(DeckEditorFtueFromScriptController controller, Action onComplete)
		{
			controller.CreateBouncingArrow(CardId, Location);
			// The view id is looked up again after the arrow is created so the panel can scroll to
			// that card.
			var viewId = controller.CardViews.FindViewIdForCardIdInLocation(CardId, Location);
			controller.DeckEditorView.CardScreenPanelManager.FocusOnCard(viewId);
			onComplete();
		}
	}

	public class DeckEditorFtueStepShowBouncingArrowOnCardsNotInDeck : DeckEditorFtueStep
	{
		public override void StartStep(DeckEditorFtueFromScriptController controller, Action onComplete)
		{
			var cardIds = controller.CardCounts.GetCardTypes(CardLocation.Owned);
			foreach (var cardId in cardIds)
			{
				var count = controller.CardCounts.GetCardCount(cardId, CardLocation.Owned);
				// Only owned cards with at least one copy left get an arrow, filtered further by
				// ShouldAddArrowToCard.
				if (count > 0 && ShouldAddArrowToCard(cardId))
				{
					controller.CreateBouncingArrow(cardId, CardLocation.Owned);
				}
			}

			onComplete();
		}

		/// <summary>
		/// Accepts every card; subclasses override this to filter.
		/// </summary>
		protected virtual bool ShouldAddArrowToCard(int cardId)
		{
			return true;
		}
	}

	public class DeckEditorFtueStepShowBouncingArrowOnCardsNotInDeckExcept : DeckEditorFtueStepShowBouncingArrowOnCardsNotInDeck
	{
		public int CardIdToSkip;

		protected override bool ShouldAddArrowToCard(int cardId)
		{
			// With CardIdToSkip set to 5, every owned card except card 5 gets an arrow.
			return CardIdToSkip != cardId;
		}
	}

	public class DeckEditorFtueStepShowScrim : DeckEditorFtueStep
	{
		public string ScrimPrefabPath;

		public override void StartStep(DeckEditorFtueFromScriptController controller, Action onComplete)
		{
			// Wrapping onComplete in a Signal makes the step finish only when the tutorial scrim
			// is dismissed.
			var signal = new strange.extensions.signal.impl.Signal();
			signal.AddListener(() => onComplete());
			controller.ShowTutorialSignal.Dispatch(new TutorialRequest
			{
				BaseScreenName = "DeckEditor",
				TutorialTrigger = new DeckEditorFtueTutorialTrigger(ScrimPrefabPath),
				OnTutorialDismissed = signal
			});
		}
	}

	/* ================================================================
	 * Steps that wait for something to happen
	 * ================================================================ */

	public class DeckEditorFtueStepWaitForAllCardsToBeAdded : DeckEditorFtueStep
	{
		private DeckEditorFtueFromScriptController Controller;
		private Action OnComplete;

		public override void StartStep(DeckEditorFtueFromScriptController controller, Action onComplete)
		{
			Controller = controller;
			OnComplete = onComplete;
		}

		public override void OnDeckContentsChanged()
		{
			// The controller clears arrows whose card count reached zero before it forwards this
			// call. The step therefore completes once every arrowed card has been moved.
			if (Controller.BouncingArrowsForCardViewIds.Count == 0)
			{
				OnComplete();
			}
		}
	}

	public class DeckEditorFtueStepWaitForAnyMove : DeckEditorFtueStep
	{
		public int CardMoves;
		private Action OnComplete;

		public override void StartStep(DeckEditorFtueFromScriptController controller, Action onComplete)
		{
			OnComplete = onComplete;
		}

		public override void OnDeckContentsChanged()
		{
			// CardMoves counts down once per deck change. Starting at 3, the third change
			// completes the step; starting at 0 or below, the first change completes it.
			CardMoves--;
			if (CardMoves <= 0)
			{
				OnComplete();
			}
		}
	}

	public class DeckEditorFtueStepWaitForDeckToBeFull : DeckEditorFtueStep
	{
		private DeckEditorFtueFromScriptController Controller;
		private Action OnComplete;

		public override void StartStep(DeckEditorFtueFromScriptController controller, Action onComplete)
		{
			Controller = controller;
			OnComplete = onComplete;
		}

		public override void OnDeckContentsChanged()
		{
			// Completes only when the deck size exactly equals the required size, not when it goes
			// past it.
			if (Controller.CardCounts.GetCardCount(CardLocation.Deck) == Controller.CardScreenConfig.DeckEditorDataProvider.GetRequiredDeckSize())
			{
				OnComplete();
			}
		}
	}
}
