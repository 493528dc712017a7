/*
 * Test harness that drives a CardCollectionPanelView from public methods: it builds headers, card
 * groups and randomly configured cards, and records which group owns each card id. Tapping a card
 * collapses every underlay and toggles that card's underlay. When the underlay was switched on,
 * the card is also brought to the front and the panel scrolls to it. A user scroll collapses all
 * underlays, and each LateUpdate lets the card pool deactivate cards returned to it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.UI
{
	public class CardCollectionPanelViewTestController : MonoBehaviour
	{
		public int GroupColumnCount;
		public int GroupColumnSpacing;
		public int GroupRowSpacing;

		public CardCollectionPanelView TestPanel;
		public GameObject CardPrefab;
		public GameObject HeaderPrefab;
		public GameObject UnusedCardViewHolder;

		private CollectionCardFrameViewPool CardPool;

		public List<CollectionCardFrameViewConfiguration> CardConfigurations = new List<CollectionCardFrameViewConfiguration>();

		private readonly System.Random Rando = new System.Random();
		private readonly List<CardGroupView> CardGroups = new List<CardGroupView>();
		private readonly List<int> CardIds = new List<int>();
		private readonly Dictionary<int, CardGroupView> CardIdToOwningGroup = new Dictionary<int, CardGroupView>();

		/// <summary>
		/// Buffers are fractions of the focused card's own height: a 300-high card asks for 15
		/// above it and 285 below it.
		/// </summary>
		public float CardFocusTopBufferFraction = .05f;
		public float CardFocusBottomBufferFraction = .95f;

		public void LateUpdate()
		{
			CardPool.DeactivateReturnedCards();
		}

		public void Awake()
		{
			TestPanel.OnUserScrolledPanel.AddListener(OnUserScrolledPanel);
			// The pool must exist before AddCard or LateUpdate use it.
			CardPool = new CollectionCardFrameViewPool(new SimpleUnityGameObjectInstantiator(), CardPrefab, UnusedCardViewHolder);
		}

		public void AddGroup()
		{
			var group = TestPanel.AddCardGroup(CardPool, GroupColumnCount, GroupColumnSpacing, GroupRowSpacing);
			CardGroups.Add(group);
			group.OnCardTapped.AddListener(HandleCardTapped);
		}

		public void AddCard()
		{
			// Creates a first group on demand; new cards always go into the most recently added
			// group.
			if (CardGroups.Count == 0)
			{
				AddGroup();
			}

			var group = CardGroups[CardGroups.Count - 1];
			// The returned id is the key that later tap and focus calls look up in
			// CardIdToOwningGroup.
			var nextCardId = group.AddCard(CardConfigurations[Rando.Next(CardConfigurations.Count)], 0);
			CardIdToOwningGroup[nextCardId] = group;
			CardIds.Add(nextCardId);
		}

		public void AddHeader()
		{
			var headerObj = Instantiate(HeaderPrefab);
			TestPanel.AddHeader(headerObj);
		}

		public void Add40CardBlock()
		{
			AddHeader();
			AddGroup();
			for (int i = 0; i < 40; i++)
			{
				AddCard();
			}
		}

		/// <summary>
		/// Three header-plus-group blocks of 40, 60 and 80 cards, 180 cards in all.
		/// </summary>
		public void AddWorstCaseScenario()
		{
			AddHeader();
			AddGroup();
			for (int i = 0; i < 40; i++)
			{
				AddCard();
			}

			AddHeader();
			AddGroup();
			for (int i = 0; i < 60; i++)
			{
				AddCard();
			}

			AddHeader();
			AddGroup();
			for (int i = 0; i < 80; i++)
			{
				AddCard();
			}
		}

		/// <summary>
		/// Each focus method goes through HandleCardTapped, so it toggles the underlay like a real
		/// tap and needs at least one card added.
		/// </summary>
		public void FocusOnFirstCard()
		{
			HandleCardTapped(CardIds[0]);
		}

		public void FocusOnMiddleCard()
		{
			// Index Count/2: with 5 cards this is index 2, and with 4 cards also index 2.
			HandleCardTapped(CardIds[CardIds.Count / 2]);
		}

		public void FocusOnLastCard()
		{
			HandleCardTapped(CardIds[CardIds.Count - 1]);
		}

		private void FocusOnCard(int cardId)
		{
			var owningGroup = CardIdToOwningGroup[cardId];
			var cardView = owningGroup.GetCardHolder(cardId);
			var cardTransform = (RectTransform)cardView.transform;
			TestPanel.FocusOnChildElement(cardTransform, cardTransform.rect.height * CardFocusTopBufferFraction, cardTransform.rect.height * CardFocusBottomBufferFraction);
		}

		private void OnUserScrolledPanel()
		{
			CollapseAllButtonUnderlays();
		}

		private void CollapseAllButtonUnderlays()
		{
			foreach (var cardGroup in CardGroups)
			{
				cardGroup.CollapseAllButtonUnderlays();
			}
		}

		private void HandleCardTapped(int cardId)
		{
			var owningGroup = CardIdToOwningGroup[cardId];
			HandleCardTapped(owningGroup, cardId);
		}

		private void HandleCardTapped(CardGroupView owningGroup, int cardId)
		{
			var cardView = owningGroup.GetCardHolder(cardId);
			if (cardView != null)
			{
				var card = owningGroup.GetCardFrameView(cardId);
				// A holder with no frame view counts as not toggled on, so it is still brought
				// forward and focused.
				var wasNotToggledOn = (card == null) || !card.GetButtonUnderlayVisibility();

				foreach (var cardGroup in CardGroups)
				{
					cardGroup.CollapseAllButtonUnderlays();
				}

				if (card != null)
				{
					card.SetButtonUnderlayVisibility(wasNotToggledOn);
					card.AnimLittleBounce();
				}

				// Only switching on focuses; a second tap on the same card just hides its
				// underlay.
				if (wasNotToggledOn)
				{
					owningGroup.PopCardToFront(cardId);
					FocusOnCard(cardId);
				}
			}
		}
	}
}
