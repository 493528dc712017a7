/*
 * Holds the deck editor's inspector-set configuration for the Deck, Owned and Unowned locations
 * and passes filter actions to an optional CardFilterView. Callers look up a location's group
 * rules and sort order through two switch methods, both of which reject any other location. Filter
 * changes and the Android back button are reported through signals, with the filter signal always
 * carrying the term read from the filter view.
 */
using System;
using System.Collections.Generic;
using BravoNor.UI;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.DeckEditor
{
	public class CardScreenView : MonoBehaviour
	{
#pragma warning disable 649 // Never assigned to, and will always have its default value null"
		public CollectionCardFrameView CardFramePrefab;
		public GameObject UnusedCardHolderGameObject;

		public CardScreenPanelManager CardScreenPanelManager;

		public CardFilterView CardFilterView;

		public string ScrollToFocusOnCardAudioEvent;
		public string CardTappedAudioEvent;
		public string IntroRolloutStartAudioEvent;
		public string IntroRolloutEndAudioEvent;
		public string InfoTappedAudioEvent;
		public float IntroRolloutStaggerTime;

		public DeckEditorGroupConfig DeckGroupConfig;
		public DeckEditorGroupConfig CollectionGroupConfig;
		public DeckEditorGroupConfig UnownedGroupConfig;		

		public List<DeckEditorCardSorter.SortInstruction> DeckSortOrder = new List<DeckEditorCardSorter.SortInstruction>();
		public List<DeckEditorCardSorter.SortInstruction> CollectionSortOrder = new List<DeckEditorCardSorter.SortInstruction>();
		public List<DeckEditorCardSorter.SortInstruction> UnownedSortOrder = new List<DeckEditorCardSorter.SortInstruction>();

		[Serializable]
		public class DeckEditorGroupConfig
		{
			public int MaximumCardCount;
			public int MaximumTotalCardCount;
			public bool ShowCardCount;
			public bool AllowZeroCards;
			public bool AlwaysDisabled;
			public bool DisableWhenStackIsEmpty;
			public bool ShowNewMarkers;
			public bool ShowOnlyFilteredCards;
			public CardLocation CanMoveCardsTo;
			public CollectionCardButtonUnderlayView.ButtonStyleType CanMoveButtonStyle;
			public CollectionCardButtonUnderlayView.ButtonStyleType CannotMoveButtonStyle;
			public bool ShowInfoButton;
		}
#pragma warning restore 649

		/// <summary>
		/// NonSerialized keeps Unity from serializing the signals, so the instances created by
		/// these initializers are used at runtime.
		/// </summary>
		[NonSerialized]
		public Signal<string> OnCardFilterChanged = new Signal<string>();
		[NonSerialized]
		public Signal OnAndroidBackButtonPressed = new Signal();

		public DeckEditorGroupConfig GetGroupConfig(CardLocation location)
		{
			switch (location)
			{
				case CardLocation.Deck:
					return DeckGroupConfig;
				case CardLocation.Owned:
					return CollectionGroupConfig;
				case CardLocation.Unowned:
					return UnownedGroupConfig;
				default:
					// Invalid and any other location outside the three handled ones raise an
					// exception rather than returning a default.
					throw new ArgumentOutOfRangeException("location", location, null);
			}
		}

		public List<DeckEditorCardSorter.SortInstruction> GetCardSortOrderForLocation(CardLocation location)
		{
			switch (location)
			{
				case CardLocation.Deck:
					return DeckSortOrder;
				case CardLocation.Owned:
					return CollectionSortOrder;
				case CardLocation.Unowned:
					return UnownedSortOrder;
				default:
					throw new ArgumentOutOfRangeException("location", location, null);
			}
		}

		public void SetCardFilterInputVisible(bool visible)
		{
			// The filter view is optional, and every filter method does nothing without it.
			if (CardFilterView != null)
			{
				CardFilterView.SetCardFilterInputVisible(visible);
			}
		}

		public void FocusOnInputField()
		{
			if (CardFilterView != null)
			{
				CardFilterView.FocusOnInputField();
			}
		}

		public void ClearInputField()
		{
			if (CardFilterView != null)
			{
				CardFilterView.ClearInputField();
			}
			// Runs after the field is cleared, so listeners receive the now-empty search term.
			HandleSearchTextEntered(string.Empty);
		}

		public void HandleSearchTextEntered(string newText)
		{
			if (CardFilterView != null)
			{
				// The newText argument is not used; the term is read back from the filter view,
				// and nothing is dispatched when there is no filter view.
				OnCardFilterChanged.Dispatch(CardFilterView.GetCurrentSearchTerm());
			}
		}

		public void SetCardFilterState(bool isActive)
		{
			if (CardFilterView != null)
			{
				CardFilterView.SetVisualState(isActive);
			}
		}

		public void HideCardFilterButton()
		{
			if (CardFilterView != null)
			{
				CardFilterView.HideCardFilterButton();
			}
		}

		public void HandleAndroidBackButtonPressed()
		{
			OnAndroidBackButtonPressed.Dispatch();
		}
	}
}
