/*
 * Manages the deck editor's scrolling card panels: subclasses build panels, headers and card
 * groups through the protected Add methods, and each group is registered under a CardLocation.
 * Cards are then added to a location's groups, and the returned card view ids are tracked so later
 * calls can find the owning group, panel and location. Tap and scroll events from groups and
 * panels are forwarded as signals, and scrolling or tapping outside collapses every button
 * underlay. The intro rollout is a two-step sequence: PrepareIntroRollout creates a controller and
 * disables interaction, and DoIntroRollout plays it and re-enables interaction when it finishes.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.UI;
using BravoNor.Utilities;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.DeckEditor
{
	public class CardScreenPanelManager : MonoBehaviour
	{
		public CardCollectionPanelView CardCollectionPanelPrefab;
		public CardCollectionHeaderView HeaderPrefab;
		public CardCollectionHeaderView SubHeaderPrefab;

		public int Columns;
		public int ColumnSpacing;
		public int RowSpacing;

		public float CardFocusBufferFraction = 0.1f;
		/// <summary>
		/// Fraction of the card height added below the card when its button underlay is expanded,
		/// on top of the normal buffer.
		/// </summary>
		public float CardFocusExpandedBufferFraction = 1.8f;

		public CollectionSettings PlantCollectionSettings;
		public CollectionSettings ZombieCollectionSettings;

		public LocalizedTextSetter CollectionTitleBar;

		public Signal OnFocusOnCardScrollStarted = new Signal();
		public Signal<CardLocation> OnCardPanelVisibilityUpdated = new Signal<CardLocation>();
		public Signal<int> OnCardTappedSignal = new Signal<int>();
		public Signal<int, CollectionCardButtonUnderlayView.ButtonStyleType> OnCardButtonTappedSignal = new Signal<int, CollectionCardButtonUnderlayView.ButtonStyleType>();
		public List<Image> CollectionImagesToColorize = new List<Image>();

		/// <summary>
		/// Every group created by AddCardGroupToPanel, in creation order; bulk operations walk this
		/// list.
		/// </summary>
		protected readonly List<CardGroupView> CardGroups = new List<CardGroupView>();
		protected readonly List<CardCollectionPanelView> CardCollectionPanels = new List<CardCollectionPanelView>();
		protected readonly Dictionary<CardLocation, CardCollectionHeaderView> CardLocationToHeader = new Dictionary<CardLocation, CardCollectionHeaderView>();
        protected readonly Dictionary<CardLocation, List<CardGroupView>> CardLocationToGroups = new Dictionary<CardLocation, List<CardGroupView>>();
		protected readonly Dictionary<CardGroupView, CardCollectionPanelView> CardGroupToOwningPanel = new Dictionary<CardGroupView, CardCollectionPanelView>();
		/// <summary>
		/// Filled only by AddCardToGroup and pruned by ClearCardViews and ClearAllCardViews; the
		/// id-based lookups below depend on it.
		/// </summary>
		protected readonly Dictionary<int, CardGroupView> CardViewIdToOwningGroup = new Dictionary<int, CardGroupView>();

		private CardCollectionRolloutAnimationController RolloutController;

		[Serializable]
		public struct CollectionSettings
		{
			public Color BackgroundColor;
			public string LabelLocalizationKey;
		}

		/// <summary>
		/// Empty hook that subclasses override to build their panels from the given pool.
		/// </summary>
		public virtual void SetupView(CollectionCardFrameViewPool viewPool)
		{
		}

		public void SetFaction(FactionType faction)
		{
			// Any faction other than Plants gets the zombie colors and title.
			if (faction == FactionType.Plants)
			{
				ApplyCollectionPanelSettings(PlantCollectionSettings);
			}
			else
			{
				ApplyCollectionPanelSettings(ZombieCollectionSettings);
			}

			// Runs after the shared colors and title are applied, so overrides see the new
			// faction's look.
			OnSetFaction(faction);
		}

		protected virtual void OnSetFaction(FactionType newFaction)
		{
		}

		/// <summary>
		/// Adds to the location's first group; the location must already have a group, because
		/// GetCardGroupViews returns null for unregistered locations and indexing that fails.
		/// </summary>
		public int AddCardToLocation(int cardId, CollectionCardFrameViewConfiguration cardViewConfig, CardLocation location)
		{
			List<CardGroupView> groupViews = GetCardGroupViews(location);
			return AddCardToGroup(groupViews[0], cardId, cardViewConfig);
		}

		public int AddCardToLocation(int cardId, CollectionCardFrameViewConfiguration cardViewConfig, CardLocation location, int groupIndex)
		{
			List<CardGroupView> groupViews = GetCardGroupViews(location);
			return AddCardToGroup(groupViews[groupIndex], cardId, cardViewConfig);
		}

		public void ClearAllCardViews()
		{
			// Only the id map is cleared; groups stay registered under their locations and can be
			// filled again.
			CardViewIdToOwningGroup.Clear();
			for (int i = 0; i < CardGroups.Count; i++)
			{
				CardGroups[i].ClearAllCardViews();
			}
		}

		public List<int> ClearCardViews(CardLocation location)
		{
			// Ids are gathered before each group is cleared, since a cleared group can no longer
			// report them; the list is returned so callers can recycle or update those cards. An
			// unknown location yields an empty list.
			List<int> cardViewIds = new List<int>();
			List<CardGroupView> groupViews = CardLocationToGroups.ContainsKey(location) ? CardLocationToGroups[location] : null;
			if (groupViews != null)
			{
				for (int i = 0; i < groupViews.Count; i++)
				{
					cardViewIds.AddRange(groupViews[i].GetAllCardViewIds());
					groupViews[i].ClearAllCardViews();
				}
			}
			for (int i = 0; i < cardViewIds.Count; i++)
			{
				// Dropping the ids keeps later lookups from resolving to a group that no longer
				// holds the card.
				CardViewIdToOwningGroup.Remove(cardViewIds[i]);
			}
			return cardViewIds;
		}

		public void RemoveCardView(int cardViewId)
		{
			CardGroupView cardGroupView = GetCardGroupView(cardViewId);
			cardGroupView.RemoveCard(cardViewId);
		}

		private int AddCardToGroup(CardGroupView groupView, int cardId, CollectionCardFrameViewConfiguration cardViewConfig)
		{
			// The group assigns the view id; recording it here is what lets every id-based method
			// find the card again.
			int cardViewId = groupView.AddCard(cardViewConfig, cardId);
			CardViewIdToOwningGroup[cardViewId] = groupView;
			return cardViewId;
		}

		public List<CardGroupView> GetCardGroupViews(CardLocation location)
		{
			if (CardLocationToGroups.ContainsKey(location))
			{
				return CardLocationToGroups[location];
			}
			return null;
		}

		public List<CardGroupView> GetCardGroupViews(List<CardLocation> locations)
		{
			// Results follow CardGroups creation order, not the order of the locations argument.
			List<CardGroupView> groupViews = new List<CardGroupView>();
			for (int i = 0; i < CardGroups.Count; i++)
			{
				CardGroupView groupView = CardGroups[i];
				if (locations.Contains(GetLocationOfCardGroupView(groupView)))
				{
					groupViews.Add(groupView);
				}
			}
			return groupViews;
		}

		private CardLocation GetLocationOfCardGroupView(CardGroupView cardGroupView)
		{
			// Returns the first location whose list contains the group, or Invalid when none does.
			foreach (KeyValuePair<CardLocation, List<CardGroupView>> pair in CardLocationToGroups)
			{
				if (pair.Value.Contains(cardGroupView))
				{
					return pair.Key;
				}
			}
			return CardLocation.Invalid;
		}

		public CardGroupView GetCardGroupView(int cardViewId)
		{
			// The id must have been returned by AddCardToLocation and not cleared since; the
			// dictionary indexer throws KeyNotFoundException for unknown ids.
			return CardViewIdToOwningGroup[cardViewId];
		}

		public CardLocation GetCardLocation(int cardViewId)
		{
			var cardGroupView = GetCardGroupView(cardViewId);
			if (cardGroupView == null)
			{
				return CardLocation.Invalid;
			}

			// Reverse lookup over every location, since groups store no location of their own.
			foreach (KeyValuePair<CardLocation, List<CardGroupView>> pair in CardLocationToGroups)
			{
				CardLocation location = pair.Key;
				List<CardGroupView> groups = pair.Value;
				if (groups != null && groups.Contains(cardGroupView))
				{
					return location;
				}
			}

			return CardLocation.Invalid;
		}

		public void PrepareIntroRollout() {
			var allCardLocations = new List<CardLocation>
			{
				CardLocation.Deck,
                CardLocation.Owned,
                CardLocation.Unowned
            };
			PrepareIntroRollout(allCardLocations);
		}

		public void PrepareIntroRollout(IEnumerable<CardLocation> locationsToRollOut)
		{
			// A rollout still in progress is cancelled and its controller removed, so only one
			// controller exists at a time.
			if (RolloutController != null)
			{
				RolloutController.CancelRollout();
				Destroy(RolloutController);
				RolloutController = null;
			}

			// Interaction stays off until OnRolloutFinished turns it back on.
			SetInteractionEnabled(false);

			RolloutController = gameObject.AddComponent<CardCollectionRolloutAnimationController>();

			List<CardGroupView> allGroupViews = new List<CardGroupView>();
			// Groups are queued in the order the locations are given; locations with no groups are
			// skipped.
			foreach (CardLocation location in locationsToRollOut)
			{
				List<CardGroupView> groupsInLocation = GetCardGroupViews(location);
				if (groupsInLocation != null)
				{
					for (int i = 0; i < groupsInLocation.Count; i++)
					{
						allGroupViews.Add(groupsInLocation[i]);
					}
				}
			}
			RolloutController.PrepareRollout(allGroupViews);
		}

		public void DoIntroRollout(float staggerTime, Action onRolloutFinished)
		{
			// PrepareIntroRollout must run first, or RolloutController is null here.
			RolloutController.StartRollout(staggerTime, () => OnRolloutFinished(onRolloutFinished));
		}

		public void SetHeaderCardCount(CardLocation location, string cardCountString)
		{
			CardCollectionHeaderView header = GetHeaderForLocation(location);
			if (header != null)
			{
				header.SetCount(cardCountString);
			}
		}

		/// <summary>
		/// Toggles the card's underlay so that at most one is open.
		/// </summary>
		public void ToggleButtonUnderlay(int cardViewId)
		{
			CardGroupView cardGroup = CardViewIdToOwningGroup[cardViewId];
			GameObject cardHolder = cardGroup.GetCardHolder(cardViewId);
			if (cardHolder != null)
			{
				CollectionCardFrameView cardFrameView = cardGroup.GetCardFrameView(cardViewId);
				// Visibility is read before CollapseAllButtonUnderlays, which would hide this
				// card's underlay too. Example: underlay open gives shouldShow false, everything
				// collapses and it stays closed; underlay closed gives shouldShow true, so it
				// reopens alone.
				bool shouldShow = (cardFrameView == null || !cardFrameView.GetButtonUnderlayVisibility());

				CollapseAllButtonUnderlays();

				if (cardFrameView != null)
				{
					cardFrameView.SetButtonUnderlayVisibility(shouldShow);
					cardFrameView.AnimLittleBounce();
				}

				if (shouldShow)
				{
					// The opened card is brought to the front and scrolled into view with room for
					// the expanded underlay.
					cardGroup.PopCardToFront(cardViewId);
					FocusOnCard(cardViewId, assumeExpanded: true);
				}
			}
		}

		public bool GetButtonUnderlayVisibility(int cardViewId)
		{
			CardGroupView cardGroup = CardViewIdToOwningGroup[cardViewId];
			GameObject cardHolder = cardGroup.GetCardHolder(cardViewId);
			if (cardHolder != null)
			{
				CollectionCardFrameView cardFrameView = cardGroup.GetCardFrameView(cardViewId);
				if (cardFrameView != null)
				{
					return cardFrameView.GetButtonUnderlayVisibility();
				}
			}
			return false;
		}

		public void FocusOnCard(int cardViewId, bool assumeExpanded = false)
		{
			CardGroupView cardGroup = CardViewIdToOwningGroup[cardViewId];
			CardCollectionPanelView panel = CardGroupToOwningPanel[cardGroup];
			GameObject cardHolder = cardGroup.GetCardHolder(cardViewId);
			// The card holder must be a RectTransform; its height scales both buffers.
			RectTransform cardRectTransform = (RectTransform)cardHolder.transform;
			float cardHeight = cardRectTransform.rect.height;
			float normalUpperBuffer = cardHeight * CardFocusBufferFraction;
			float normalLowerBuffer = cardHeight * CardFocusExpandedBufferFraction;
			// Example: height 200 with fractions 0.1 and 1.8 gives an upper buffer of 20 and a
			// lower buffer of 20 + 360 = 380 when expanded, or 20 otherwise.
			float lowerBuffer = normalUpperBuffer + (assumeExpanded ? normalLowerBuffer : 0);

			// A subclass returning true forces the scroll even when the card is already inside the
			// buffered area.
			bool focusEventHandled = OnFocusOnCard(cardViewId, assumeExpanded);

			if (focusEventHandled || panel.NeedsToScrollToFocusOnChildElement(cardRectTransform, normalUpperBuffer, lowerBuffer) != CardCollectionPanelView.ScrollDir.None)
			{
				panel.FocusOnChildElement(cardRectTransform, normalUpperBuffer, assumeExpanded ? lowerBuffer : normalUpperBuffer);
			}
		}

		protected virtual bool OnFocusOnCard(int cardViewId, bool assumeExpanded)
		{
			return false;
		}

		public void CollapseAllButtonUnderlays()
		{
			for (int i = 0; i < CardGroups.Count; i++)
			{
				CardGroups[i].CollapseAllButtonUnderlays();
			}
		}

		private CardCollectionHeaderView GetHeaderForLocation(CardLocation location)
		{
			if (CardLocationToHeader.ContainsKey(location))
			{
				return CardLocationToHeader[location];
			}
			return null;
		}

		private void OnRolloutFinished(Action onRolloutFinished)
		{
			// Frees the controller and restores interaction before the caller's callback, so the
			// callback sees an interactive screen.
			Destroy(RolloutController);
			RolloutController = null;

			SetInteractionEnabled(true);

			onRolloutFinished();
		}

		public void SetInteractionEnabled(bool isEnabled)
		{
			for (int i = 0; i < CardCollectionPanels.Count; i++)
			{
				CardCollectionPanels[i].SetInteractionEnabled(isEnabled);
			}
		}

		private void ApplyCollectionPanelSettings(CollectionSettings settings)
		{
			for (int i = 0; i < CollectionImagesToColorize.Count; i++)
			{
				CollectionImagesToColorize[i].color = settings.BackgroundColor;
			}
			CollectionTitleBar.SetKey(settings.LabelLocalizationKey);
		}

		protected CardCollectionPanelView AddCardCollectionPanel(Transform panelHolder)
		{
			var panel = Instantiate(CardCollectionPanelPrefab);
			panel.transform.SetParent(panelHolder, false);
			// Any user scroll or tap outside a panel collapses all underlays, and focus scrolls
			// are re-raised through OnFocusOnCardScrollStarted.
			panel.OnUserScrolledPanel.AddListener(OnUserScrolledPanel);
			panel.OnUserTappedOutsidePanel.AddListener(OnUserTappedOutsidePanel);
			panel.OnFocusScrollStarted.AddListener(OnFocusScrollStarted);
			CardCollectionPanels.Add(panel);
			return panel;
		}

		protected CardCollectionHeaderView AddHeaderToPanel(CardCollectionPanelView panel, string labelLocalizationKey, CardLocation intendedLocation)
		{
			var header = Instantiate(HeaderPrefab);
			header.SetHeader(labelLocalizationKey);
			// Headers start with an empty count until SetHeaderCardCount fills them.
			header.SetCount(string.Empty);
			panel.AddHeader(header.gameObject);

			// Headers for Invalid are not tracked, and a later header for the same location
			// replaces the earlier one for count updates.
			if (intendedLocation != CardLocation.Invalid)
			{
				CardLocationToHeader[intendedLocation] = header;
			}

			return header;
		}

		protected CardCollectionHeaderView AddSubHeaderToPanel(CardCollectionPanelView panel, string labelLocalizationKey)
		{
			// Sub headers are never mapped to a location, so SetHeaderCardCount cannot reach them.
			var header = Instantiate(SubHeaderPrefab);
			header.SetHeader(labelLocalizationKey);
			header.SetCount(string.Empty);
			panel.AddHeader(header.gameObject);
			return header;
		}

		protected CardGroupView AddCardGroupToPanel(CardCollectionPanelView panel, CollectionCardFrameViewPool cardViewPool, CardLocation intendedLocation)
		{
			// All groups share the same column and spacing layout from this component.
			var group = panel.AddCardGroup(cardViewPool, Columns, ColumnSpacing, RowSpacing);
			CardGroups.Add(group);
			CardGroupToOwningPanel[group] = panel;
			// A location can own several groups; AddCardToLocation with a groupIndex picks among
			// them in the order they were added here.
			if (CardLocationToGroups.ContainsKey(intendedLocation))
			{
				CardLocationToGroups[intendedLocation].Add(group);
			}
			else
			{
                CardLocationToGroups[intendedLocation] = new List<CardGroupView> { group };
			}
			group.OnCardTapped.AddListener(HandleCardTapped);
			group.OnCardButtonTapped.AddListener(HandleCardButtonTapped);
			// The lambda captures intendedLocation, so visibility updates on this panel report the
			// location of the group registered here; one listener is added per group.
			panel.OnVisibilityUpdated.AddListener(() => OnCardPanelVisibilityUpdated.Dispatch(intendedLocation));
			return group;
		}

		protected void HandleCardTapped(CardGroupView cardGroupView, int cardViewId)
		{
			OnCardTappedSignal.Dispatch(cardViewId);
		}

		protected void HandleCardButtonTapped(CardGroupView cardGroupView, int cardViewId, CollectionCardButtonUnderlayView.ButtonStyleType buttonType)
		{
			OnCardButtonTappedSignal.Dispatch(cardViewId, buttonType);
		}

		protected void OnUserScrolledPanel()
		{
			CollapseAllButtonUnderlays();
		}

		protected void OnUserTappedOutsidePanel()
		{
			CollapseAllButtonUnderlays();
		}

		protected void OnFocusScrollStarted()
		{
			OnFocusOnCardScrollStarted.Dispatch();
		}

		public void SortGroupsInLocation(CardLocation cardLocation, DeckEditorCardSorter cardSorter)
		{
			// Each group is sorted separately; cards are not reordered across groups in the same
			// location.
			var groups = (CardLocationToGroups.ContainsKey(cardLocation)) ? CardLocationToGroups[cardLocation] : null;
            if (groups != null)
            {
                for (int groupIndex = 0; groupIndex < groups.Count; groupIndex++)
                    groups[groupIndex].Sort(cardSorter);
            }
		}
	}
}
