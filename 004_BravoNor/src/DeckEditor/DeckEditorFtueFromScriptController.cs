using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.CopernicusEvents;
using BravoNor.Core.DeckEditor;
using BravoNor.Core.Utilities;
using BravoNor.DeckEditor.Ftue;
using BravoNor.Decks;
using BravoNor.Game;
using BravoNor.Identity;
using BravoNor.Progression;
using BravoNor.Tutorial;
using BravoNor.UI;
using UnityEngine;
using PlayerInventoryHolder = BravoNor.Inventory.PlayerInventoryHolder;
using UserTag = BravoNor.Engine.Data.UserTag;

namespace BravoNor.DeckEditor
{
	/// <summary>
	/// This runs a DeckEditorFtueScript. Only cards with a bouncing arrow may be moved, and steps
	/// advance on completion or on deck changes.
	/// </summary>
	public class DeckEditorFtueFromScriptController : DeckEditorController
	{
		[Inject] public ShowTutorialSignal ShowTutorialSignal { get; set; }
		[Inject] public ProgressionUtility ProgressionUtility { get; set; }
		[Inject] public ShowGameSignal ShowGameSignal { get; set; }
		[Inject] public ShowPlantNarrativeMomentSignal ShowPlantNarrativeMomentSignal { get; set; }
		[Inject] public UserService UserService { get; set; }
		[Inject] public PlayerDeckProvider PlayerDeckProvider { get; set; }
		[Inject] public RecentDeckHelper RecentDeckHelper { get; set; }
		[Inject] public FunnelProgressTracker FunnelProgressTracker { get; set; }
		[Inject] public MinimizeAndroidAppSignal MinimizeAndroidAppSignal { get; set; }
		[Inject] public EnsureDeckExistsForHeroSignal EnsureDeckExistsSignal { private get; set; }

		public GameObject BouncingArrowPrefab;
		public readonly Dictionary<int, GameObject> BouncingArrowsForCardViewIds = new Dictionary<int, GameObject>();

		public override void SetDeckEditorView(CardScreenView view, DeckEditorInstantiatingView owningView, CardScreenConfig config)
		{
			view.HideCardFilterButton();

			base.SetDeckEditorView(view, owningView, config);
		}

		public void DoEverythingRelatedToDeckValidation()
		{
			// Save the FTUE deck as this hero's default
			EnsurePlantsHaveADeckAfterTheFtue();

			// Give the zombie player a deck, too
			EnsureZombiesHaveADeckAfterTheFtue();
		}

		private void EnsurePlantsHaveADeckAfterTheFtue()
		{
			var heroId = GetScript().HeroId;

			// Deck built by the player in the FTUE
			var ftueDeckData = CardCounts.ToDeckData();

			// If the player did something dumb (removed all the ftue cards they just got to stand on a podium?), it's possible for their FTUE deck to be invalid. If it is,
			//  give them the default deck for the hero instead
			var deckValidity = DeckValidator.GetValidityOfDeck(heroId, ftueDeckData, 40, PlayerInventoryHolder.GetLocalPlayerInventory());
			if (deckValidity != DeckEditorDeckValidator.DeckValidity.Valid)
			{
				ChannelLogger.LogWarning("DECK_EDITOR", "User's post-ftue deck is not valid, reason: " + deckValidity + ". Saving an auto-built deck as their default instead.");
				var result = AutoDeckBuilder.BuildDeckForHero(heroId, DeckEditorInstantiatingView.DefaultAutoDeckbuilderTheme, new DeckData());
				// Only the main deck card ids are replaced. The rest of ftueDeckData stays as the
				// player built it.
				ftueDeckData.MainDeckCardIds.Clear();
				ftueDeckData.MainDeckCardIds.AddRange(result.DeckData.MainDeckCardIds);
			}

			var allDecksForHero = PlayerDeckProvider.GetDeckIdsForHero(heroId);
			// The deck is saved only when the hero has no decks yet, so an existing deck is never
			// overwritten.
			if (allDecksForHero.Count == 0)
			{
				var newDeck = PlayerDeckProvider.CreateNewDeck(heroId);
				newDeck.Cards.Clear();
				newDeck.Cards.AddRange(ftueDeckData.MainDeckCardIds);
				PlayerDeckProvider.MarkDeckAsModified(newDeck.Id);
				PlayerDeckProvider.PersistChanges();

				// Mark it as their last played deck selection, so they go back to it the next times they launch
				var factionType = HeroDataService.GetHero(heroId).Faction;
				RecentDeckHelper.SaveRecentDeck(factionType, heroId, newDeck.Id);
			}
		}

		private void EnsureZombiesHaveADeckAfterTheFtue()
		{
			EnsureDeckExistsSignal.Dispatch("CptBrainz");			
		}

		public DeckEditorFtueScript GetScript()
		{
			// This assumes the data provider is an FtueDeckEditorDataProvider, and the cast throws
			// otherwise. Its script is the live copy whose steps get consumed.
			return ((FtueDeckEditorDataProvider)CardScreenConfig.DeckEditorDataProvider).Script;
		}

		//
		// Card Screen Stuff
		//

		public override void PerformAdditionalResourceLoadsAndSignalWhenDone(strange.extensions.signal.impl.Signal onDeckEditorLoadedSignal)
		{
			base.PerformAdditionalResourceLoadsAndSignalWhenDone(onDeckEditorLoadedSignal);

			BouncingArrowPrefab = ResourceLoader.LoadResource<GameObject>("Prefabs/FTUE/DeckEditorFtueBouncingArrow");
		}

		private void StartNextStep()
		{
			// The current step is always at index 0. Finished steps are removed, so the script
			// must not be empty here.
			GetScript().Steps[0].StartStep(this, OnStepComplete);
		}

		private void OnStepComplete()
		{
			// The step is removed before the next one starts, because a step that completes
			// synchronously starts the next one recursively from inside StartStep.
			GetScript().Steps.RemoveAt(0);
			if (GetScript().Steps.Count > 0)
			{
				StartNextStep();
			}
		}

		protected override void OnIntroRolloutEnded()
		{
			base.OnIntroRolloutEnded();
			StartNextStep();
		}

		protected override void HandleCardTapped(int cardViewId)
		{
			// This is true when the underlay is not visible.
			var wasAlreadyVisible = !DeckEditorView.CardScreenPanelManager.GetButtonUnderlayVisibility(cardViewId);
			base.HandleCardTapped(cardViewId);

			if (!wasAlreadyVisible)
			{
				// Reset the sorting order on cards in case it was changed when the tutorial arrow was added
				SetSortingOrderOnCardViewsForBouncingArrows();
			}
		}

		protected override CollectionCardButtonUnderlayView.ButtonStyleType[] GetButtonsForCard(int cardId, CardLocation cardLocation)
		{
			var baseValue = base.GetButtonsForCard(cardId, cardLocation);
			var viewId = CardViews.FindViewIdForCardIdInLocation(cardId, cardLocation);
			// Cards without an arrow are shown disabled buttons, and HandleCardButtonTapped also
			// ignores them except for Info.
			if (!BouncingArrowsForCardViewIds.ContainsKey(viewId))
			{
				// Mark resulting add/removes as disabled, so the FTUE is forced to use the correct cards
				for (var i = 0; i < baseValue.Length; i++)
				{
					if (baseValue[i] == CollectionCardButtonUnderlayView.ButtonStyleType.Add)
					{
						baseValue[i] = CollectionCardButtonUnderlayView.ButtonStyleType.CantAdd;
					}
					else if (baseValue[i] == CollectionCardButtonUnderlayView.ButtonStyleType.Remove)
					{
						baseValue[i] = CollectionCardButtonUnderlayView.ButtonStyleType.CantRemove;
					}
				}
			}
			return baseValue;
		}

		protected override void HandleCardButtonTapped(int cardViewId, CollectionCardButtonUnderlayView.ButtonStyleType buttonType)
		{
			// Only allow movement of cards with a bouncing arrow
			if (BouncingArrowsForCardViewIds.ContainsKey(cardViewId))
			{
				base.HandleCardButtonTapped(cardViewId, buttonType);
			}
			else if (buttonType == CollectionCardButtonUnderlayView.ButtonStyleType.Info)
			{
				base.HandleCardButtonTapped(cardViewId, buttonType);
			}
		}

		protected override void OnDeckContentsChanged()
		{
			// Arrows are cleared before the step is notified, so the wait steps see the updated
			// arrow set.
			base.OnDeckContentsChanged();
			UpdateBouncingArrowStatus();
			if (GetScript().Steps.Count > 0)
			{
				GetScript().Steps[0].OnDeckContentsChanged();
			}
		}

		public void CreateBouncingArrow(int cardId, CardLocation location)
		{
			// Only the first card group view for the location is used.
			var cardsInSpecifiedLocation = DeckEditorView.CardScreenPanelManager.GetCardGroupViews(location)[0];
			var viewId = CardViews.FindViewIdForCardIdInLocation(cardId, location);
			var cardHolder = cardsInSpecifiedLocation.GetCardHolder(viewId);
			var arrowGameObject = GameObjectInstantiator.InstantiatePrefabWithoutContextAdd(BouncingArrowPrefab, cardHolder);
			arrowGameObject.transform.SetAsFirstSibling();
			// Add throws if the card already has an arrow, so each card view may have only one
			// arrow.
			BouncingArrowsForCardViewIds.Add(viewId, arrowGameObject);

			SetSortingOrderOnCardViewsForBouncingArrows();
		}

		private void UpdateBouncingArrowStatus()
		{
			var clearedViewIds = new List<int>();
			// Removal is deferred to a second pass, because removing entries while iterating the
			// dictionary would throw.
			foreach (var keyValuePair in BouncingArrowsForCardViewIds)
			{
				var viewId = keyValuePair.Key;
				if (!CardViews.HasViewId(viewId))
				{
					clearedViewIds.Add(viewId);
					continue;
				}
				var cardId = CardViews.GetCardId(viewId);
				var location = DeckEditorView.CardScreenPanelManager.GetCardLocation(viewId);
				var count = CardCounts.GetCardCount(cardId, location);

				if (count == 0)
				{
					clearedViewIds.Add(viewId);
				}
			}

			for (var i = 0; i < clearedViewIds.Count; i++)
			{
				var viewId = clearedViewIds[i];
				ClearBouncingArrow(viewId);
			}

			if (clearedViewIds.Count > 0)
			{
				DeckEditorView.CardScreenPanelManager.CollapseAllButtonUnderlays();
				SetSortingOrderOnCardViewsForBouncingArrows();
			}
		}

		public void ClearAllBouncingArrows()
		{
			// The keys are copied first, because ClearBouncingArrow removes them from the
			// dictionary.
			var cardIds = new List<int>(BouncingArrowsForCardViewIds.Keys);
			for (var i = 0; i < cardIds.Count; i++)
			{
				var viewId = cardIds[i];
				ClearBouncingArrow(viewId);
			}
		}

		private void ClearBouncingArrow(int cardViewId)
		{
			UnityEngine.Object.Destroy(BouncingArrowsForCardViewIds[cardViewId]);
			BouncingArrowsForCardViewIds.Remove(cardViewId);
		}

		// The arrows are separate from the card view, so we need to manually make sure their sorting order is up
		//  to make sure that all parts of the card view appear in front of the arrows
		private void SetSortingOrderOnCardViewsForBouncingArrows()
		{
			// Make a sortable list
			var orderedViewIds = new List<int>();
			foreach (var viewId in BouncingArrowsForCardViewIds.Keys)
			{
				orderedViewIds.Add(viewId);
			}
			orderedViewIds.Sort(CompareViewIdsByCardGroupAndIndex);

			// Pop them all to the front in reverse order.
			//  Like any sorting operations, there's no way to just set the sorting order directly. Sorting has to be done by iterating over
			//  items and popping them to the front. So to make sure the list is in our desired order, we either iterate forwards and then add to
			//  the back, or iterate backwards and pop to the front. We want to iterate backwards here.
			for (var i = orderedViewIds.Count - 1; i >= 0; i--)
			{
				var viewId = orderedViewIds[i];
				var cardGroupView = DeckEditorView.CardScreenPanelManager.GetCardGroupView(viewId);
				cardGroupView.PopCardToFront(orderedViewIds[i]);
			}
		}

		protected override void OnBackButtonPressed()
		{
			// The back button needs to minimize the app if the app was launched into the FTUE, since back and home should be the same
			MinimizeAndroidAppSignal.Dispatch();
		}

		private int CompareViewIdsByCardGroupAndIndex(int a, int b)
		{
			var group1 = DeckEditorView.CardScreenPanelManager.GetCardGroupView(a);
			var group2 = DeckEditorView.CardScreenPanelManager.GetCardGroupView(b);
			var cardGroup1Hash = group1.GetHashCode();
			var cardGroup2Hash = group2.GetHashCode();

			// Groups are ordered by hash code, which gives a consistent but arbitrary order
			// between groups. Within a group, cards follow their index.
			if (group1 != group2)
			{
				return cardGroup1Hash.CompareTo(cardGroup2Hash);
			}

			var itemIndex1 = group1.GetCardIndexByViewId(a);
			var itemIndex2 = group2.GetCardIndexByViewId(b);
			return itemIndex1.CompareTo(itemIndex2);
		}
	}
}
