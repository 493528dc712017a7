/*
 * Runs a card screen that shows card views in three locations (Deck, Owned and Unowned), built
 * from per-location counts kept in an injected count holder. After injection, SetDeckEditorView
 * stores the view and config, subscribes to view and inventory signals, and fills the counts.
 * PerformAdditionalResourceLoadsAndSignalWhenDone then loads the sprites, builds every card view,
 * and waits for the panels to lay out before it dispatches the loaded signal. Layout waits are
 * held as waiters, each listing the location reports it still needs, and
 * HandleCardPanelVisibilityUpdated counts these down. The filter text, group configs and counts
 * decide which cards get views and what counts, disabled state and buttons they show, while
 * subclasses override the move, button and grouping hooks.
 */
using BravoNor.Core.Utilities;
using BravoNor.Game;
using BravoNor.UI;
using BravoNor.Utilities;
using strange.extensions.signal.impl;
using strange.framework.api;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace BravoNor.DeckEditor
{
    public class CardScreenBaseController : CardScreenController
    {
        /// <summary>
        /// A callback waiting for layout reports. Each report for a location removes one matching
        /// entry, and OnUpdate runs once no entries remain.
        /// </summary>
        private class LayoutUpdateWaiter
        {
            public readonly Action OnUpdate;
            /// <summary>
            /// Entries can repeat, one per group view, so a location listed three times must report
            /// three times before OnUpdate fires.
            /// </summary>
            public readonly List<CardLocation> RequiredLocationUpdates = new List<CardLocation>();

            public LayoutUpdateWaiter(IEnumerable<CardLocation> inLocations, Action action)
            {
                this.RequiredLocationUpdates.AddRange(inLocations);
                this.OnUpdate = action;
            }

            public LayoutUpdateWaiter(CardLocation inLocation, Action action)
            {
                this.RequiredLocationUpdates.Add(inLocation);
                this.OnUpdate = action;
            }
        }

        /// <summary>
        /// Set only by SetDeckEditorView, so any method that reads it needs that call to have run
        /// first.
        /// </summary>
        protected CardScreenView CardScreenView = null;
        public CardScreenConfig CardScreenConfig;

        protected CollectionCardFrameViewPool CollectionCardFrameViewPool = null;
        protected DeckEditorInstantiatingView DeckEditorInstantiatingView = null;
        protected DeckEditorCardSpriteCache CardSpriteCache = null;
        private Signal OnDeckEditorLoadedSignal;
        /// <summary>
        /// When true, OnScreenInteractive clears it and starts the intro rollout once.
        /// </summary>
        private bool IntroRolloutPendingScreenInteractive = false;

        /// <summary>
        /// Kept in registration order. A waiter leaves this list only when its last required
        /// location has reported.
        /// </summary>
        private readonly List<LayoutUpdateWaiter> LayoutUpdateWaiters = new List<LayoutUpdateWaiter>();

        [Inject] public ResourceLoader ResourceLoader { get; set; }
        [Inject] public GameObjectInstantiator GameObjectInstantiator { get; set; }
        [Inject] public CardDataProvider CardDataProvider { get; set; }
        [Inject] public CardScreenCardCountHolder CardCounts { get; set; }
        [Inject] public DeckEditorCardViewHolder CardViews { get; set; }
        [Inject] public LocalizationMapper LocalizationMapper { get; set; }
        [Inject] public BravoNor.LocalDataStore.LocalDataProvider LocalDataProvider { get; set; }
        [Inject] public BravoNor.Inventory.PlayerInventoryModifiedSignal PlayerInventoryModifiedSignal { get; set; }
        [Inject] public GenericSoundSignal GenericSoundSignal { get; set; }
        [Inject] public BravoNor.Common.ScreenLoader ScreenLoader { get; set; }
        [Inject] public BravoNor.Store.ShowStoreSignal ShowStoreSignal { get; set; }
        [Inject] public BravoNor.CollectionScreen.CardTextSearch CardTextSearch { get; set; }


        /// <summary>
        /// Empty means no filtering. HandleCardFilterChanged compares new text with this value, so
        /// text equal to it triggers no rebuild.
        /// </summary>
        protected string CurrentFilter = string.Empty;


        /// <summary>
        /// Creates the sprite cache here rather than in a constructor because it needs the injected
        /// ResourceLoader and CardDataProvider.
        /// </summary>
        [PostConstruct]
        public void Init()
        {
            this.CardSpriteCache = new DeckEditorCardSpriteCache(this.ResourceLoader, this.CardDataProvider);
        }

        /// <summary>
        /// Binds this controller to its view and config. The frame pool must exist before SetupView
        /// receives it, and the counts filled at the end are what
        /// PerformAdditionalResourceLoadsAndSignalWhenDone later reads to choose sprites.
        /// </summary>
        public virtual void SetDeckEditorView(CardScreenView view, DeckEditorInstantiatingView owningView, CardScreenConfig config)
        {
            this.CardScreenView = view;
            this.DeckEditorInstantiatingView = owningView;
            this.CardScreenConfig = config;
            
            // The pool builds frames from the view's prefab and parks unused ones under the view's
            // holder object.
            this.CollectionCardFrameViewPool = new CollectionCardFrameViewPool(this.GameObjectInstantiator, this.CardScreenView.CardFramePrefab.gameObject, this.CardScreenView.UnusedCardHolderGameObject);
            this.CardViews.SetCardViewUser(this.CardScreenView.CardScreenPanelManager);
            this.CardScreenView.CardScreenPanelManager.OnCardTappedSignal.AddListener(this.HandleCardTapped);
            this.CardScreenView.CardScreenPanelManager.OnCardButtonTappedSignal.AddListener(this.HandleCardButtonTapped);
            this.CardScreenView.CardScreenPanelManager.OnFocusOnCardScrollStarted.AddListener(this.HandleCardFocusScrollStarted);
            this.CardScreenView.CardScreenPanelManager.OnCardPanelVisibilityUpdated.AddListener(this.HandleCardPanelVisibilityUpdated);

            this.DeckEditorInstantiatingView.OnBackButtonPressed.AddListener(this.OnBackButtonPressed);
            this.DeckEditorInstantiatingView.OnStoreButtonPressed.AddListener(this.OnStoreButtonPressed);
            this.CardScreenView.OnAndroidBackButtonPressed.AddListener(this.OnBackButtonPressed);
            this.CardScreenView.OnCardFilterChanged.AddListener(this.HandleCardFilterChanged);
            // OnRemove takes off only this listener. The other handlers are attached to signals of
            // the view objects.
            this.PlayerInventoryModifiedSignal.AddListener(this.HandleInventoryChanged);

            this.DeckEditorInstantiatingView.ShowHudButtons(!this.CardScreenConfig.HideHudButtons);

            this.CardScreenView.CardScreenPanelManager.SetupView(this.CollectionCardFrameViewPool);
            
            // Passes an empty hero id, while HandleInventoryChanged passes the config's HeroId.
            // The holder's BuildFromDeckDataProvider does not read the hero id, so both calls fill
            // the counts the same way.
            this.CardCounts.BuildFromDeckDataProvider(string.Empty, this.CardScreenConfig.DeckEditorDataProvider);
        }

        /// <summary>
        /// Rebuilds views only in locations whose group shows only filtered cards. Other locations
        /// would pass IsCardWithinFilterForGroup for every card anyway, so their views are left as
        /// they are.
        /// </summary>
        private void HandleCardFilterChanged(string newFilter)
        {
            if (newFilter == this.CurrentFilter)
                return;

            this.CurrentFilter = newFilter;

            List<CardLocation> filteredLocations = this.GetFilteredLocations();
            // Clear/replace the cards in the filtered groups
            for (int i = 0; i < filteredLocations.Count; i++)
            {
                this.ClearCardViews(filteredLocations[i]);
                this.AddCardsToViewInLocation(filteredLocations[i]);
            }
            this.UpdateFilterViewState();

            // The waiter needs one report per group view in each filtered location whose total
            // count is above zero. For example, Owned with two group views gives [Owned, Owned].
            // The rollout is then prepared for just the filtered locations.
            this.WaitForLayoutUpdateThen(GetCardLocationListForEachGroupWithCards(filteredLocations), delegate()
            {
                this.CardScreenView.CardScreenPanelManager.PrepareIntroRollout(filteredLocations);
                this.DoIntroRollout();
            });
        }

        /// <summary>
        /// The view's filter state is on whenever the filter text is non-empty.
        /// </summary>
        protected void UpdateFilterViewState()
        {
            this.CardScreenView.SetCardFilterState(!string.IsNullOrEmpty(this.CurrentFilter));
        }

        /// <summary>
        /// Returns the locations whose group config has ShowOnlyFilteredCards, in the order Deck,
        /// Owned, Unowned. The list is empty if none of them has it.
        /// </summary>
        private List<CardLocation> GetFilteredLocations()
        {
            List<CardLocation> result = new List<CardLocation>();
            if (this.CardScreenView.GetGroupConfig(CardLocation.Deck).ShowOnlyFilteredCards)
            {
                result.Add(CardLocation.Deck);
            }
            if (this.CardScreenView.GetGroupConfig(CardLocation.Owned).ShowOnlyFilteredCards)
            {
                result.Add(CardLocation.Owned);
            }
            if (this.CardScreenView.GetGroupConfig(CardLocation.Unowned).ShowOnlyFilteredCards)
            {
                result.Add(CardLocation.Unowned);
            }
            return result;
        }

        /// <summary>
        /// Tears down in this order: card views are cleared first, then pending sprite loads are
        /// cancelled and the frame pool emptied.
        /// </summary>
        public virtual void OnRemove()
        {
            this.ClearAllCardViews();

            this.CardSpriteCache.CancelOutstandingLoads();
            this.CollectionCardFrameViewPool.ClearPool();
            this.PlayerInventoryModifiedSignal.RemoveListener(this.HandleInventoryChanged);
        }

        /// <summary>
        /// Stores the signal so OnAllCardSpritesLoaded can dispatch it later. Sprites are requested
        /// for every card id held in any location, including ids with a zero count.
        /// </summary>
        public virtual void PerformAdditionalResourceLoadsAndSignalWhenDone(Signal onDeckEditorLoadedSignal)
        {
            this.OnDeckEditorLoadedSignal = onDeckEditorLoadedSignal;
            this.CardSpriteCache.LoadSpritesAsync(this.CardCounts.GetAllCardTypes(), this.OnAllCardSpritesLoaded);
        }

        /// <summary>
        /// Runs as the sprite cache callback. It rebuilds all views, then waits for each group in
        /// the locations that have cards, prepares the rollout and reports loading done. The
        /// rollout itself starts later from OnFullyLoadedAndVisible.
        /// </summary>
        protected virtual void OnAllCardSpritesLoaded()
        {
            this.ClearAllCardViews();
            this.AddAllCardsToView();

            this.WaitForLayoutUpdateThen(GetCardLocationListForEachGroupWithCards(), delegate ()
            {
                this.CardScreenView.CardScreenPanelManager.PrepareIntroRollout();
                this.OnDeckEditorLoadedSignal.Dispatch();
            });
        }

        /// <summary>
        /// Covers Deck, Owned and Unowned only.
        /// </summary>
        protected IEnumerable<CardLocation> GetCardLocationListForEachGroupWithCards()
        {
            return this.GetCardLocationListForEachGroupWithCards(new CardLocation[] { CardLocation.Deck, CardLocation.Owned, CardLocation.Unowned });
        }

        protected IEnumerable<CardLocation> GetCardLocationListForEachGroupWithCards(IEnumerable<CardLocation> inLocations)
        {
            List<CardLocation> result = new List<CardLocation>();
            foreach (CardLocation cardLocation in inLocations)
            {
                this.FillListWithLocationForEachGroup(result, cardLocation);
            }
            return result;
        }

        /// <summary>
        /// Adds the location once per group view so that the waiter counts down one report per
        /// group. A location whose summed count is zero or less adds nothing.
        /// </summary>
        private void FillListWithLocationForEachGroup(List<CardLocation> outList, CardLocation location)
        {
            if (this.CardCounts.GetCardCount(location) > 0)
            {
                IReadOnlyList<CardGroupView> groups = this.CardScreenView.CardScreenPanelManager.GetCardGroupViews(location);
                int numGroups = groups.Count;
                for (int i = 0; i < numGroups; i++)
                {
                    outList.Add(location);
                }
            }
        }

        public virtual void OnFullyLoadedAndVisible()
        {
            this.DoIntroRollout();
        }

        /// <summary>
        /// Starts a rollout deferred by IntroRolloutPendingScreenInteractive, clearing the flag
        /// first so it runs once.
        /// </summary>
        public virtual void OnScreenInteractive()
        {
            if (this.IntroRolloutPendingScreenInteractive)
            {
                this.IntroRolloutPendingScreenInteractive = false;
                this.DoIntroRollout();
            }
        }

        /// <summary>
        /// Plays the start sound, then runs the panel rollout with the view's stagger time.
        /// OnIntroRolloutEnded plays the end sound when the panel manager calls it back.
        /// </summary>
        protected void DoIntroRollout()
        {
            this.GenericSoundSignal.Dispatch(GenericSoundData.GetInstance(this.CardScreenView.IntroRolloutStartAudioEvent));
            this.CardScreenView.CardScreenPanelManager.DoIntroRollout(this.CardScreenView.IntroRolloutStaggerTime, this.OnIntroRolloutEnded);
        }

        protected virtual void OnIntroRolloutEnded()
        {
            this.GenericSoundSignal.Dispatch(GenericSoundData.GetInstance(this.CardScreenView.IntroRolloutEndAudioEvent));
        }

        /// <summary>
        /// Only registers the action. It runs later from HandleCardPanelVisibilityUpdated once the
        /// location has reported.
        /// </summary>
        protected void WaitForLayoutUpdateThen(CardLocation inLocation, Action action)
        {
            this.LayoutUpdateWaiters.Add(new LayoutUpdateWaiter(inLocation, action));
        }

        protected void WaitForLayoutUpdateThen(IEnumerable<CardLocation> inLocations, Action action)
        {
            this.LayoutUpdateWaiters.Add(new LayoutUpdateWaiter(inLocations, action));
        }

        protected void ClearCardViews(CardLocation inLocation)
        {
            this.CardViews.Clear(inLocation);
        }

        protected void ClearAllCardViews()
        {
            this.CardViews.Clear();
        }

        protected void AddAllCardsToView()
        {
            this.AddCardsToViewInLocation(CardLocation.Deck);
            this.AddCardsToViewInLocation(CardLocation.Owned);
            this.AddCardsToViewInLocation(CardLocation.Unowned);
        }

        /// <summary>
        /// Adds every card id with an entry in the location, including ids counted zero, to the
        /// seen set and saves it. Views built afterwards for those ids show no new marker.
        /// </summary>
        protected void MarkAllCardsAsSeen(CardLocation location)
        {
            BravoNor.Engine.Data.LocalData localData = this.LocalDataProvider.GetLocalData();

            HashSet<int> typesAll = this.CardCounts.GetCardTypes(location);
            localData.SeenCards.UnionWith(typesAll);

            this.LocalDataProvider.PersistLocalData();
        }

        /// <summary>
        /// Adds a view for each id in the location's count map when its count is above zero, or the
        /// group allows zero cards, and the card passes the filter. For example, an Unowned id with
        /// count 0 gets a view only if AllowZeroCards is set.
        /// </summary>
        private void AddCardsToViewInLocation(CardLocation cardLocation)
        {
            CardScreenView.DeckEditorGroupConfig groupConfigForLocation = this.CardScreenView.GetGroupConfig(cardLocation);

            Dictionary<int,int> cardsForLocation = this.CardCounts.GetCardCounts(cardLocation);
            foreach (KeyValuePair<int,int> kvp in cardsForLocation)
            {
                int cardId = kvp.Key;
                int cardCount = kvp.Value;

                if (cardCount > 0 || groupConfigForLocation.AllowZeroCards)
                {
                    if (this.IsCardWithinFilterForGroup(cardId, cardLocation))
                    {
                        this.AddNewCardViewToLocation(cardId, cardLocation);
                    }
                }
            }
            
            // Sorting runs once after all adds, using a sorter built from the view's sort order
            // for this location.
            this.CardScreenView.CardScreenPanelManager.SortGroupsInLocation(cardLocation, GetCardSorterForLocation(cardLocation));
        }

        /// <summary>
        /// True when there is no filter, when this group ignores the filter, or when the text
        /// search matches the card's data.
        /// </summary>
        protected bool IsCardWithinFilterForGroup(int cardId, CardLocation cardLocation)
        {
            return string.IsNullOrEmpty(this.CurrentFilter) || !this.CardScreenView.GetGroupConfig(cardLocation).ShowOnlyFilteredCards 
                || this.CardTextSearch.Matches(this.CardDataProvider.GetCardData(cardId), this.CurrentFilter);
        }

        /// <summary>
        /// Builds the frame config from card data, then applies the new marker, count and disabled
        /// state, and returns the view id that CardViews assigns.
        /// </summary>
        protected int AddNewCardViewToLocation(int cardId, CardLocation cardLocation)
        {
            CollectionCardFrameViewConfiguration viewConfig = CreateViewConfigForCardData(cardId);
            CardScreenView.DeckEditorGroupConfig groupConfigForLocation = this.CardScreenView.GetGroupConfig(cardLocation);

            // A new marker shows only if the group enables markers and the id is missing from the
            // saved seen set.
            viewConfig.ShowNewMarker = groupConfigForLocation.ShowNewMarkers && !this.LocalDataProvider.GetLocalData().SeenCards.Contains(cardId);
            viewConfig.ShowCount = groupConfigForLocation.ShowCardCount;

            this.SetupViewConfigForCardCount(ref viewConfig, cardLocation, cardId);

            // The base hook returns 0, so every card goes to the first group unless a subclass
            // overrides it.
            int groupIndex = GetGroupIndexForCard(cardId);
            int cardViewId = this.CardViews.AddView(cardId, viewConfig, cardLocation, groupIndex);

            return cardViewId;
        }

        protected void RemoveCardView(int cardViewId)
        {
            this.CardViews.RemoveView(cardViewId);
        }

        /// <summary>
        /// Maps card data to frame settings. Attack shows only for fighters with non-zero attack,
        /// health shows for every fighter, and cost always shows. For example, a fighter with 0
        /// attack and 3 health shows health only. The card face comes from the sprite cache, so its
        /// sprite should already be loaded.
        /// </summary>
        private CollectionCardFrameViewConfiguration CreateViewConfigForCardData(int cardId)
        {
            CardData cardData = this.CardDataProvider.GetCardData(cardId);
            CollectionCardFrameViewConfiguration viewConfig = new CollectionCardFrameViewConfiguration()
            {
                AttackAmount = cardData.DisplayAttack,
                ShowAttack = cardData.IsFighter && cardData.DisplayAttack != 0,
                HealthAmount = cardData.DisplayHealth,
                ShowHealth = cardData.IsFighter,
                CostAmount = cardData.DisplaySunCost,
                ShowCost = true,
                Color = cardData.Color,
                Faction = cardData.Faction,
                Rarity = (BravoNor.Engine.Components.RarityValue)cardData.Rarity,
                Set = cardData.Set,
                IsFighter = cardData.IsFighter,
                IsPower = cardData.IsPower,
                CardFace = this.CardSpriteCache.GetSprite(cardId)
            };
            return viewConfig;
        }

        /// <summary>
        /// Sets the count and the disabled flag. A card is disabled if its group is always
        /// disabled, or if DisableWhenStackIsEmpty is set and the move check fails with
        /// NotEnoughInSource.
        /// </summary>
        private void SetupViewConfigForCardCount(ref CollectionCardFrameViewConfiguration viewConfig, CardLocation cardLocation, int cardId)
        {
            CardScreenView.DeckEditorGroupConfig groupConfigForLocation = this.CardScreenView.GetGroupConfig(cardLocation);

            int cardCount = this.CardCounts.GetCardCount(cardId, cardLocation);
            viewConfig.CountAmount = cardCount;
            // A group with no move target makes CanMoveCard return CardsInSourceCantBeMovedAtAll
            // before the count is checked, so the empty-stack rule never disables cards there.
            viewConfig.Disabled = groupConfigForLocation.AlwaysDisabled || (groupConfigForLocation.DisableWhenStackIsEmpty && (this.CanMoveCard(cardId, cardLocation) == MoveCardFailureReason.NotEnoughInSource));
        }

        /// <summary>
        /// Uses the source group's CanMoveCardsTo as the target. An Invalid target fails at once,
        /// without looking at counts.
        /// </summary>
        protected MoveCardFailureReason CanMoveCard(int cardId, CardLocation cardLocation)
        {
            CardScreenView.DeckEditorGroupConfig deckEditorGroupConfig = this.CardScreenView.GetGroupConfig(cardLocation);
            CardLocation cardsCanMoveToLocation = deckEditorGroupConfig.CanMoveCardsTo;
            if (cardsCanMoveToLocation == CardLocation.Invalid)
            {
                // The source location cannot have cards moved to any locations
                return MoveCardFailureReason.CardsInSourceCantBeMovedAtAll;
            }
            return this.CanMoveCard(cardId, cardLocation, cardsCanMoveToLocation);
        }

        protected enum MoveCardFailureReason
        {
            Success, NotEnoughInSource, TooManyInTarget, TooManyInTargetCollection, CardsInSourceCantBeMovedAtAll
        }

        /// <summary>
        /// Checks in this order and returns the first failure: at least one copy in the source, the
        /// per-card cap in the target, then the total cap in the target. A cap of zero or less
        /// means no limit. For example, with MaximumCardCount 3 and 3 copies already in the target,
        /// 3 + 1 &gt; 3 gives TooManyInTarget.
        /// </summary>
        protected virtual MoveCardFailureReason CanMoveCard(int cardId, CardLocation sourceLocation, CardLocation targetLocation)
        {
            int numberOfCardInSourceLocation = this.CardCounts.GetCardCount(cardId, sourceLocation);
            if (numberOfCardInSourceLocation <= 0)
            {
                return MoveCardFailureReason.NotEnoughInSource;
            }

            CardScreenView.DeckEditorGroupConfig groupConfigForTargetLocation = this.CardScreenView.GetGroupConfig(targetLocation);

            if (groupConfigForTargetLocation.MaximumCardCount > 0)
            {
                // There is a max number of this type of card
                int numberOfCardInTargetLocation = this.CardCounts.GetCardCount(cardId, targetLocation);
                if (numberOfCardInTargetLocation + 1 > groupConfigForTargetLocation.MaximumCardCount)
                {
                    return MoveCardFailureReason.TooManyInTarget;
                }
            }

            // For example, with MaximumTotalCardCount 40 and 40 cards already in the target,
            // moving one more gives TooManyInTargetCollection.
            if (groupConfigForTargetLocation.MaximumTotalCardCount > 0)
            {
                // There is a max number of total card in target collection
                int numberOfCardInTargetLocation = this.CardCounts.GetCardCount(targetLocation);
                if (numberOfCardInTargetLocation + 1 > groupConfigForTargetLocation.MaximumTotalCardCount)
                {
                    return MoveCardFailureReason.TooManyInTargetCollection;
                }
            }

            return MoveCardFailureReason.Success;
        }

        /// <summary>
        /// Reads the view's current config from its group, recomputes the count, disabled state and
        /// buttons, and writes it back. The card face, stats and other fields keep their earlier
        /// values.
        /// </summary>
        protected void RefreshCardViewConfigAfterCountChange(int cardViewId)
        {
            CardGroupView cardGroupView = this.CardScreenView.CardScreenPanelManager.GetCardGroupView(cardViewId);
            CollectionCardFrameViewConfiguration viewConfig = cardGroupView.GetViewConfiguration(cardViewId);
            CardLocation cardLocation = this.CardViews.GetLocation(cardViewId);
            int cardId = this.CardViews.GetCardId(cardViewId);
            this.SetupViewConfigForCardCount(ref viewConfig, cardLocation, cardId);
            viewConfig.ButtonTypes = GetButtonsForCard(cardId, cardLocation);
            cardGroupView.SetViewConfiguration(cardViewId, viewConfig);
        }

        /// <summary>
        /// Builds up to two buttons: first the move button, styled by whether the move succeeds,
        /// then Info if the group shows it. For example, a failing move with Info enabled gives
        /// [CannotMoveButtonStyle, Info]. A group with no target and no Info gives an empty array.
        /// </summary>
        protected virtual CollectionCardButtonUnderlayView.ButtonStyleType[] GetButtonsForCard(int cardId, CardLocation cardLocation)
        {
            CardScreenView.DeckEditorGroupConfig deckEditorGroupConfig = this.CardScreenView.GetGroupConfig(cardLocation);
            CardLocation cardsCanMoveToLocation = deckEditorGroupConfig.CanMoveCardsTo;
            CollectionCardButtonUnderlayView.ButtonStyleType moveButtonStyle = CollectionCardButtonUnderlayView.ButtonStyleType.Invalid;
            if (cardsCanMoveToLocation != CardLocation.Invalid)
            {
                moveButtonStyle = this.CanMoveCard(cardId, cardLocation) == MoveCardFailureReason.Success ? deckEditorGroupConfig.CanMoveButtonStyle : deckEditorGroupConfig.CannotMoveButtonStyle;
            }

            // Sizes the array to exactly the buttons filled below, so no slot is left unset.
            int numButtons = (moveButtonStyle != CollectionCardButtonUnderlayView.ButtonStyleType.Invalid ? 1 : 0) + (deckEditorGroupConfig.ShowInfoButton ? 1 : 0);
            CollectionCardButtonUnderlayView.ButtonStyleType[] result = new CollectionCardButtonUnderlayView.ButtonStyleType[numButtons];

            int curButtonIndex = 0;
            if (moveButtonStyle != CollectionCardButtonUnderlayView.ButtonStyleType.Invalid)
            {
                result[curButtonIndex] = moveButtonStyle;
                ++curButtonIndex;
            }
            if (deckEditorGroupConfig.ShowInfoButton)
            {
                result[curButtonIndex] = CollectionCardButtonUnderlayView.ButtonStyleType.Info;
            }
            return result;
        }

        protected virtual int GetGroupIndexForCard(int cardId)
        {
            return 0;
        }

        /// <summary>
        /// Builds a new sorter on each call from the view's sort instructions for the location.
        /// </summary>
        protected DeckEditorCardSorter GetCardSorterForLocation(CardLocation location)
        {
            List<DeckEditorCardSorter.SortInstruction> sortOrder = this.CardScreenView.GetCardSortOrderForLocation(location);
            return new DeckEditorCardSorter(this.CardDataProvider, this.LocalizationMapper, sortOrder);
        }

        /// <summary>
        /// Gathers the card ids for inspection. Owned and Unowned are combined, while Deck stands
        /// alone, each in group and card order, and the tapped card's position becomes the initial
        /// index. A view in any other location adds no ids and leaves the initial index unset.
        /// </summary>
        protected BravoNor.CardInspection.CardInspectionOverlayConfig GetCardInspectionConfig(int cardViewId)
        {
            BravoNor.CardInspection.CardInspectionOverlayConfig cardInspectionConfig = new BravoNor.CardInspection.CardInspectionOverlayConfig()
            {
                Wrapping = false,
                ShowCrafting = true
            };

            CardLocation tappedCardLocation = this.CardViews.GetLocation(cardViewId);

            int groupCardIndexOfCardToView = -1;
            if (tappedCardLocation == CardLocation.Owned || tappedCardLocation == CardLocation.Unowned)
            {
                List<CardLocation> locationsInGroup = new List<CardLocation>();
                locationsInGroup.Add(CardLocation.Owned);
                locationsInGroup.Add(CardLocation.Unowned);
                groupCardIndexOfCardToView = this.AddAllCardsFromGroupsToListReturnIndexIfMatchFound(locationsInGroup, cardInspectionConfig.CardsToBeViewed, cardViewId);
            }
            else if (tappedCardLocation == CardLocation.Deck)
            {
                List<CardLocation> locationsInGroup = new List<CardLocation>();
                locationsInGroup.Add(CardLocation.Deck);
                groupCardIndexOfCardToView = this.AddAllCardsFromGroupsToListReturnIndexIfMatchFound(locationsInGroup, cardInspectionConfig.CardsToBeViewed, cardViewId);
            }

            if (groupCardIndexOfCardToView >= 0)
            {
                cardInspectionConfig.InitiallyViewedCardIndex = groupCardIndexOfCardToView;
            }

            return cardInspectionConfig;
        }

        /// <summary>
        /// Appends every card id in the groups, in order, and returns the list position of the
        /// matching view, or -1 if none matches. For example, with groups of 2 and 3 cards, a match
        /// on the second card of the second group returns 3.
        /// </summary>
        private int AddAllCardsFromGroupsToListReturnIndexIfMatchFound(List<CardLocation> locations, List<int> list, int cardViewIdToMatch)
        {
            int groupCardIndexOfCardToView = -1;
            IReadOnlyList<CardGroupView> cardGroupViews = this.CardScreenView.CardScreenPanelManager.GetCardGroupViews(locations);
            int numGroupViews = cardGroupViews.Count;
            for (int groupIndex = 0; groupIndex < numGroupViews; groupIndex++)
            {
                int cardCount = cardGroupViews[groupIndex].GetCardCount();
                for (int cardIndex = 0; cardIndex < cardCount; cardIndex++)
                {
                    int curCardViewId = cardGroupViews[groupIndex].GetCardViewIdByIndex(cardIndex);
                    int cardId = this.CardViews.GetCardId(curCardViewId);
                    list.Add(cardId);
                    if (curCardViewId == cardViewIdToMatch)
                    {
                        groupCardIndexOfCardToView = list.Count - 1;
                    }
                }
            }
            return groupCardIndexOfCardToView;
        }

        /// <summary>
        /// Each report removes one occurrence of the location from every waiter holding it. A
        /// waiter left with no entries runs its action and is removed.
        /// </summary>
        private void HandleCardPanelVisibilityUpdated(CardLocation location)
        {
            // Count down so we safely remove elements
            for (int i = this.LayoutUpdateWaiters.Count - 1; i >= 0; --i)
            {
                LayoutUpdateWaiter curWaiter = this.LayoutUpdateWaiters[i];
                if (curWaiter.RequiredLocationUpdates.Contains(location))
                {
                    curWaiter.RequiredLocationUpdates.Remove(location);
                    if (curWaiter.RequiredLocationUpdates.Count == 0)
                    {
                        // The action runs before RemoveAt. A waiter it adds goes to the end of the
                        // list, past index i, so this pass does not visit it.
                        curWaiter.OnUpdate();
                        this.LayoutUpdateWaiters.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the counts, loads sprites with the blocking call so they are in the cache
        /// before the views are rebuilt, then recreates every view. No layout wait or rollout
        /// follows.
        /// </summary>
        protected virtual void HandleInventoryChanged()
        {
            this.CardCounts.BuildFromDeckDataProvider(this.CardScreenConfig.HeroId, this.CardScreenConfig.DeckEditorDataProvider);
            this.CardSpriteCache.LoadSpritesBlocking(this.CardCounts.GetAllCardTypes());

            this.ClearAllCardViews();
            this.AddAllCardsToView();
        }

        /// <summary>
        /// Refreshes the count and buttons before toggling, so the underlay reflects the current
        /// move state.
        /// </summary>
        protected virtual void HandleCardTapped(int cardViewId)
        {
            GenericSoundSignal.Dispatch(GenericSoundData.GetInstance(this.CardScreenView.CardTappedAudioEvent));

            this.RefreshCardViewConfigAfterCountChange(cardViewId);
            this.CardScreenView.CardScreenPanelManager.ToggleButtonUnderlay(cardViewId);
        }

        /// <summary>
        /// Empty in the base class. Subclasses decide what a move or info button does.
        /// </summary>
        protected virtual void HandleCardButtonTapped(int cardViewId, CollectionCardButtonUnderlayView.ButtonStyleType buttonType)
        {
            
        }

        private void HandleCardFocusScrollStarted()
        {
            this.GenericSoundSignal.Dispatch(GenericSoundData.GetInstance(this.CardScreenView.ScrollToFocusOnCardAudioEvent));
        }

        /// <summary>
        /// Virtual so subclasses can add steps before or instead of popping the screen.
        /// </summary>
        protected virtual void OnBackButtonPressed()
        {
            this.ScreenLoader.PopScreen();
        }
        
        private void OnStoreButtonPressed()
        {
            this.ShowStoreSignal.Dispatch(BravoNor.Store.StoreTab.Default);
        }
    }
}
