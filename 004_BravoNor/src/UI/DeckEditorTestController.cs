/*
 * Fills a deck editor test scene with random cards and animates moving a card between groups.
 * Awake builds a card view pool, passes it to the panel manager, subscribes to its tap signals and
 * adds deck, owned and unowned cards, keeping each returned view id in a list per group. Tapping a
 * card toggles its button underlay. Tapping a card's button flies a pooled copy from the card's
 * holder toward the first card of the other group, and the copy goes back to the pool when the
 * flight ends. LateUpdate asks the pool each frame to deactivate returned cards.
 */
#region using

using System;
using System.Collections.Generic;
using BravoNor.DeckEditor;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using UnityEngine;

#endregion

namespace BravoNor.UI
{
	public class DeckEditorTestController : MonoBehaviour
	{
		public CardScreenPanelManager DeckAndCollectionView;

		public CollectionCardFrameView CardPrefab;

		public GameObject UnusedCardViewHolder;

		public Canvas OverlayCanvas;

		public List<Sprite> CardFaces;

		public int CardsInDeck;
		public int CardsInCollection;
		public int CardsUnOwned;

		public float IntroRolloutStaggerTime;

		public float CardFlightTime;
		public float CardFlightFadeTime;
		public LeanTweenType CardFlightTweenType;

		/// <summary>
		/// One random source shared by every generated card configuration.
		/// </summary>
		private readonly System.Random Rando = new System.Random();

		/// <summary>
		/// View ids returned by AddCardToLocation, one list per group. The flight target is the
		/// first id of a list, so the group it draws from needs at least one card.
		/// </summary>
		private readonly List<int> DeckCardViewIds = new List<int>();
		private readonly List<int> CollectionCardViewIds = new List<int>();
		private readonly List<int> UnownedCardViewIds = new List<int>();

		private CollectionCardFrameViewPool CardPool;

		public void Awake()
		{
			// The pool is created first because SetupView and every flying card take views from
			// it.
			this.CardPool = new CollectionCardFrameViewPool(
				new SimpleUnityGameObjectInstantiator(),
				this.CardPrefab.gameObject,
				this.UnusedCardViewHolder);

			this.DeckAndCollectionView.SetupView(this.CardPool);

			this.DeckAndCollectionView.OnCardTappedSignal.AddListener(HandleCardTapped);
			this.DeckAndCollectionView.OnCardButtonTappedSignal.AddListener(HandleCardButtonTapped);

			for (int i = 0; i < this.CardsInDeck; ++i)
			{
				this.DeckCardViewIds.Add(
					this.DeckAndCollectionView.AddCardToLocation(
						0,
						CreateRandomCardConfig(false),
						CardLocation.Deck));
			}

			for (int i = 0; i < this.CardsInCollection; ++i)
			{
				this.CollectionCardViewIds.Add(
					this.DeckAndCollectionView.AddCardToLocation(
						0,
						CreateRandomCardConfig(false),
						CardLocation.Owned));
			}

			for (int i = 0; i < this.CardsUnOwned; ++i)
			{
				// Unowned cards are generated with isUnOwned true, so they start disabled and hide
				// their count.
				this.UnownedCardViewIds.Add(
					this.DeckAndCollectionView.AddCardToLocation(
						0,
						CreateRandomCardConfig(true),
						CardLocation.Unowned));
			}
		}

		/// <summary>
		/// Always places the new card in the Deck location, whichever list records its id.
		/// </summary>
		private void AddNewCardToGroup(ICollection<int> cardViewList, bool disabled)
		{
			int cardId = this.DeckAndCollectionView.AddCardToLocation(
				0,
				CreateRandomCardConfig(disabled),
				CardLocation.Deck);

			cardViewList.Add(cardId);
		}

		public void LateUpdate()
		{
			this.CardPool.DeactivateReturnedCards();
		}

		public void DoIntroRollout()
		{
			this.DeckAndCollectionView.PrepareIntroRollout();
			// The completion callback does nothing.
			this.DeckAndCollectionView.DoIntroRollout(IntroRolloutStaggerTime, () => { });
		}

		private void HandleCardTapped(int cardId)
		{
			this.DeckAndCollectionView.ToggleButtonUnderlay(cardId);
		}

		private void HandleCardButtonTapped(int cardId, CollectionCardButtonUnderlayView.ButtonStyleType buttonType)
		{
			CardGroupView sourceGroup = this.DeckAndCollectionView.GetCardGroupView(cardId);

			// Only a card its group reports as visible starts a flight. Other taps are ignored.
			if (sourceGroup.IsCardViewIdVisible(cardId))
			{
				CollectionCardFrameViewConfiguration config = sourceGroup.GetViewConfiguration(cardId);
				// The flying copy shares the source card's configuration but is shown enabled and
				// without its count badge.
				config.Disabled = false;
				config.ShowCount = false;

				CollectionCardFrameView flyingView = this.CardPool.GetCardFrameView();
				config.Apply(flyingView);

				GameObject sourceCardHolder = sourceGroup.GetCardHolder(cardId);

				// A tapped deck card flies to the first collection card, and any other card flies
				// to the first deck card. If that list is empty, indexing [0] throws
				// ArgumentOutOfRangeException.
				int targetCardId = DeckCardViewIds.Contains(cardId) ? CollectionCardViewIds[0] : DeckCardViewIds[0];
				GameObject targetCardHolder = this.DeckAndCollectionView.GetCardGroupView(targetCardId)
					.GetCardHolder(targetCardId);

				DeckEditorFlyingCardController controller = CreateNewDeckEditorFlyingCardController();
				controller.SetOverlayCanvas(this.OverlayCanvas);
				controller
					.SetSourceCard(flyingView, sourceCardHolder.GetComponent<RectTransform>())
					.TrackTargetCardHolder(targetCardHolder.GetComponent<RectTransform>())
					.SetFlightStyle(CardFlightTime, CardFlightTweenType)
					.SetFadeOut(CardFlightFadeTime);

				// The callback hands the flying view back to the pool once the flight finishes.
				controller.StartFlight(() => CleanUpCardFlight(flyingView));
				this.DeckAndCollectionView.FocusOnCard(targetCardId, false);
			}
		}

		private void CleanUpCardFlight(CollectionCardFrameView flyingView)
		{
			// Detaches the view from the overlay hierarchy before the pool takes it back.
			flyingView.gameObject.transform.SetParent(null, false);
			this.CardPool.ReturnCardFrameView(flyingView);
		}

		private DeckEditorFlyingCardController CreateNewDeckEditorFlyingCardController()
		{
			// Each flight gets its own new controller object, parented under this controller
			// without keeping world position.
			GameObject go = new GameObject("FlightController");
			go.transform.SetParent(gameObject.transform, false);
			return go.AddComponent<DeckEditorFlyingCardController>();
		}

		private CollectionCardFrameViewConfiguration CreateRandomCardConfig(bool isUnOwned)
		{
			// Each flag is a coin flip, since NextDouble returns a value in [0, 1).
			bool isFighter = this.Rando.NextDouble() < 0.5;
			FactionType FactionType = this.Rando.NextDouble() < 0.5 ? FactionType.Plants : FactionType.Zombies;

			Array cardColorEnumValues = Enum.GetValues(typeof(CardColor));

			// Next's upper bound is exclusive, so attack and cost fall in 0–9, health in 1–9 and
			// count in 1–3. CardFaces must not be empty, or Next(0) returns 0 and indexing throws.
			return new CollectionCardFrameViewConfiguration()
			{
				IsFighter = isFighter,
				AttackAmount = this.Rando.Next(0, 10),
				HealthAmount = this.Rando.Next(1, 10),
				Color = (CardColor)cardColorEnumValues.GetValue(this.Rando.Next(cardColorEnumValues.Length)),
				CostAmount = this.Rando.Next(0, 10),
				Faction = FactionType,
				ShowAttack = isFighter,
				ShowHealth = isFighter,
				ShowCost = true,
				CardFace = this.CardFaces[this.Rando.Next(this.CardFaces.Count)],
				Disabled = isUnOwned,
				ShowCount = !isUnOwned,
				CountAmount = this.Rando.Next(1, 4),
				ButtonTypes = new[] { CollectionCardButtonUnderlayView.ButtonStyleType.Add }
			};
		}
	}
}
