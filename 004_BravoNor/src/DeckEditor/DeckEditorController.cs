/*
 * Drives the deck editor screen on top of the shared card screen controller. Setup wires the
 * header and confirmation-screen signals, and the controller then moves single copies of cards
 * between Owned and Deck with sounds and optional flying-card animation. A move updates CardCounts
 * first and then the view holder and group views, so view refreshes read the new counts. Pressing
 * Back saves a valid deck, deletes a deck that started empty and is still too small, and otherwise
 * shows a confirmation screen whose buttons stay, save anyway or autobuild. When the inventory
 * changes, the deck is sanitized against it before the base class rebuilds.
 */
using System;
using System.Collections.Generic;
using BravoNor.CardInspection;
using BravoNor.Core.Data;
using BravoNor.Core.DeckEditor;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.DeckEditor.Selector;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Game;
using BravoNor.HeroSelect;
using BravoNor.Inventory;
using BravoNor.UI;
using UnityEngine;

namespace BravoNor.DeckEditor
{
    public class DeckEditorController : CardScreenBaseController
    {
        [Inject] public HeroDataService HeroDataService { get; set; }
        [Inject] public ShowCardInspectionOverlaySignal ShowCardInspectionOverlaySignal { private get; set; }
        [Inject] public SoundManagerInterface SoundManagerInterface { private get; set; }
        [Inject] public ShowSuperpowerStackScreenSignal ShowSuperpowerStackScreenSignal { private get; set; }
        [Inject] public DeckEditorDeckValidator DeckValidator { get; set; }
        [Inject] public AutoDeckBuilder AutoDeckBuilder { get; set; }
        [Inject] public ChannelLogger ChannelLogger { get; set; }
        [Inject] public ShowCardColorDescriptionSignal ShowCardColorDescriptionSignal { private get; set; }
        [Inject] public PlayerInventoryHolder PlayerInventoryHolder { get; set; }
        [Inject] public DeckSelectedSignal DeckSelectedSignal { private get; set; }

        public DeckEditorView DeckEditorView;
        /// <summary>
        /// Pool of card frames used only for the flying animation, separate from the frames shown
        /// in groups.
        /// </summary>
        protected CollectionCardFrameViewPool FlyingCardFrameViewPool;

        /// <summary>
        /// Set at setup when the deck holds no cards. It lets Back discard a new deck that was left
        /// too small instead of asking to save it.
        /// </summary>
        private bool DeckStartedEmpty;

        private const string DECK_EDITOR_CURRENT_COUNT_LOCKEY = "DECK_EDITOR_CURRENT_COUNT";
        
        /// <summary>
        /// The other methods use DeckEditorView and FlyingCardFrameViewPool, and both are assigned
        /// only here.
        /// </summary>
        public override void SetDeckEditorView(CardScreenView view, DeckEditorInstantiatingView owningView,
            CardScreenConfig config)
        {
            base.SetDeckEditorView(view, owningView, config);
            DeckEditorView = (DeckEditorView)view;
            DeckEditorView.DeckHeaderPanelView.OnHeroColorTappedSignal.AddListener(HandleHeroColorTapped);

            FlyingCardFrameViewPool = new CollectionCardFrameViewPool(GameObjectInstantiator,
                CardScreenView.CardFramePrefab.gameObject, CardScreenView.UnusedCardHolderGameObject);

            DeckEditorInstantiatingView.OnAutobuildButtonPressed.AddListener(OnConfirmationAutobuildButtonPressed);
            DeckEditorInstantiatingView.OnSaveAndLeaveButtonPressed.AddListener(OnConfirmationSaveAndLeaveButtonPressed);
            DeckEditorInstantiatingView.OnStayButtonPressed.AddListener(OnConfirmationStayButtonPressed);
            DeckEditorView.DeckHeaderPanelView.HeroSelectedPanel.OnSuperpowerCardTapped.AddListener(OnPowerStackInspected);

            DeckEditorView.CardScreenPanelManager.SetHeaderCardCount(CardLocation.Unowned, CardCounts.GetCardTypeCount(CardLocation.Unowned).ToString());

            if (CardCounts.GetCardCount(CardLocation.Deck) == 0)
            {
                DeckStartedEmpty = true;
            }
            
            SetupViewForHeroAndDeck(CardScreenConfig.HeroId, CardScreenConfig.DeckEditorDataProvider.GetDeckName());
        }

        private void HandleHeroColorTapped(CardColor cardColor)
        {
            ShowCardColorDescriptionSignal.Dispatch(cardColor);
        }

        /// <summary>
        /// Builds the superpower stack data from the hero's superpower list. The icons come from
        /// CardSpriteCache, so their colors must already be loaded.
        /// </summary>
        private void OnPowerStackInspected()
        {
            HeroConfig heroConfig = HeroDataService.GetHero(CardScreenConfig.HeroId);
            List<int> superpowerIds = heroConfig.SuperpowerCardIds;

            // Bring the primary superpower card to the top. If the player doesn't
            // own multiple, then this will have no effect
            List<int> sortedSuperpowerIds = new List<int>();
            sortedSuperpowerIds.AddRange(superpowerIds);
            int primarySuperpowerId = GetPrimarySuperpowerCardId();
            // Swaps the primary id with index 0 rather than shifting the list. Example: [7, 3, 9]
            // with primary 9 becomes [9, 3, 7]. If no primary is found (-1), the list is left
            // unchanged.
            for (int i = 0; i < sortedSuperpowerIds.Count; i++)
            {
                if (sortedSuperpowerIds[i] == primarySuperpowerId)
                {
                    int swapped = sortedSuperpowerIds[0];
                    sortedSuperpowerIds[0] = sortedSuperpowerIds[i];
                    sortedSuperpowerIds[i] = swapped;
                    break;
                }
            }
            
            List<Sprite> superpowerIcons = new List<Sprite>();
            for (int i = 0; i < sortedSuperpowerIds.Count; i++)
            {
                superpowerIcons.Add(CardSpriteCache.GetSprite(sortedSuperpowerIds[i]));
            }

            SuperpowerStackViewData superpowerStackView = new SuperpowerStackViewData()
            {
                CardIds = sortedSuperpowerIds,
                Sprites = superpowerIcons,
                Faction = heroConfig.Faction
            };
            
            ShowSuperpowerStackScreenSignal.Dispatch(superpowerStackView);
        }

        private void SetupViewForHeroAndDeck(string heroId, string deckName)
        {
            HeroConfig heroConfig = HeroDataService.GetHero(heroId);
            
            DeckEditorView.CardScreenPanelManager.SetFaction(heroConfig.Faction);
            SoundManagerInterface.GenericSoundEvent("Meta_SetHeroPlayer_" + heroId, null);
            
            DeckEditorView.DeckHeaderDeckInfoBarView.SetDeckName(deckName);
            DeckEditorView.DeckHeaderDeckInfoBarView.SetDeckCardCount(CardCounts.GetCardCount(CardLocation.Deck), CardScreenConfig.DeckEditorDataProvider.GetRequiredDeckSize());
        }

        /// <summary>
        /// Runs after the base sprite loading so the primary superpower sprite can be fetched. A
        /// missing primary (-1) gives a null sprite.
        /// </summary>
        protected override void OnAllCardSpritesLoaded()
        {
            base.OnAllCardSpritesLoaded();

            int superpowerCardId = GetPrimarySuperpowerCardId();
            DeckEditorView.SetupForHeroSelectedMode(CardScreenConfig.HeroId, superpowerCardId >= 0 ? 
                    CardSpriteCache.GetSprite(superpowerCardId) 
                    : null);
        }

        /// <summary>
        /// Validity is judged against the hero, the required deck size and the local inventory. A
        /// valid deck is saved, announced through DeckSelectedSignal if it is a player deck, and
        /// the screen is left.
        /// </summary>
        protected override void OnBackButtonPressed()
        {
            DeckData deckData = CardCounts.ToDeckData();
            DeckEditorDeckValidator.DeckValidity deckValidity = DeckValidator.GetValidityOfDeck(CardScreenConfig.HeroId, deckData, CardScreenConfig.DeckEditorDataProvider.GetRequiredDeckSize(), PlayerInventoryHolder.GetLocalPlayerInventory());
            if (deckValidity == DeckEditorDeckValidator.DeckValidity.Valid)
            {
                SaveOverExistingDeck(deckData.MainDeckCardIds);
                // The as-cast yields null for other provider types, which then skip the signal.
                PlayerDeckDeckEditorDataProvider playerDeckCardSink = CardScreenConfig.DeckEditorDataProvider as PlayerDeckDeckEditorDataProvider;
                if (playerDeckCardSink != null)
                {
                    DeckSelectedSignal.Dispatch(playerDeckCardSink.DeckId);
                }
                
                LeaveDeckEditor();
            }
            else if (deckValidity == DeckEditorDeckValidator.DeckValidity.TooFew && DeckStartedEmpty)
            {
                CardScreenConfig.DeckEditorDataProvider.DeleteDeck();
                LeaveDeckEditor();
            }
            else
            {
                ShowConfirmationScreen(true);
            }
        }

        private void OnConfirmationStayButtonPressed()
        {
            ShowConfirmationScreen(false);
        }

        private void OnConfirmationSaveAndLeaveButtonPressed()
        {
            DeckData deckData = CardCounts.ToDeckData();
            SaveOverExistingDeck(deckData.MainDeckCardIds);
            LeaveDeckEditor();
        }

        /// <summary>
        /// An invalid default theme is only logged, and the builder is still called with it. The
        /// built deck is saved through the data provider, and CardCounts is then rebuilt from that
        /// same provider.
        /// </summary>
        private void OnConfirmationAutobuildButtonPressed()
        {
            if (!AutoDeckBuilder.IsValidTheme(CardScreenConfig.HeroId, DeckEditorInstantiatingView.DefaultAutoDeckbuilderTheme))
            {
                ChannelLogger.LogError("DECK_EDITOR", "Default Autobuild theme '" + DeckEditorInstantiatingView.DefaultAutoDeckbuilderTheme + "' does not exist! Falling back to using a random theme.");
            }
            
            DeckData deckData = CardCounts.ToDeckData();
            AutoDeckBuilderResults autoDeckBuilderResults = AutoDeckBuilder.BuildDeckForHero(CardScreenConfig.HeroId, DeckEditorInstantiatingView.DefaultAutoDeckbuilderTheme, deckData);
            SaveOverExistingDeck(autoDeckBuilderResults.DeckData.MainDeckCardIds);

            CardCounts.BuildFromDeckDataProvider(CardScreenConfig.HeroId, CardScreenConfig.DeckEditorDataProvider);
            
            // Loaded blocking because the views are rebuilt right afterwards, and the new cards
            // may have colors that are not cached yet.
            CardSpriteCache.LoadSpritesBlocking(CardCounts.GetAllCardTypes());
            ClearAllCardViews();
            AddAllCardsToView();
            OnDeckContentsChanged();
            DeckEditorView.DeckHeaderDeckInfoBarView.PlayAdd();

            ShowConfirmationScreen(false);
            // The rollout waits for layout of every group that has cards, so the animation starts
            // from final positions.
            WaitForLayoutUpdateThen(GetCardLocationListForEachGroupWithCards(), () =>
            {
                DeckEditorView.CardScreenPanelManager.PrepareIntroRollout(new List<CardLocation>{ CardLocation.Deck });
                DoIntroRollout();
            });
        }
        
        /// <summary>
        /// Marks Owned and Unowned cards as seen before popping the screen by name.
        /// </summary>
        private void LeaveDeckEditor()
        {
            MarkAllCardsAsSeen(CardLocation.Owned);
            MarkAllCardsAsSeen(CardLocation.Unowned);
            ScreenLoader.PopScreenByName("DeckEditor");
        }

        /// <summary>
        /// Add and CantAdd both attempt the move, and TryMoveCard decides whether it is allowed.
        /// Any button style not listed throws.
        /// </summary>
        protected override void HandleCardButtonTapped(int cardViewId, CollectionCardButtonUnderlayView.ButtonStyleType buttonType)
        {
            int cardId = CardViews.GetCardId(cardViewId);
            switch (buttonType)
            {
                case CollectionCardButtonUnderlayView.ButtonStyleType.Add:
                case CollectionCardButtonUnderlayView.ButtonStyleType.CantAdd:
                    TryMoveCard(cardId, CardLocation.Owned, CardLocation.Deck);
                    break;
                case CollectionCardButtonUnderlayView.ButtonStyleType.Remove:
                case CollectionCardButtonUnderlayView.ButtonStyleType.CantRemove:
                    TryMoveCard(cardId, CardLocation.Deck, CardLocation.Owned);
                    break;
                case CollectionCardButtonUnderlayView.ButtonStyleType.Info:
                    GenericSoundSignal.Dispatch(GenericSoundData.GetInstance(DeckEditorView.InfoTappedAudioEvent));
                    ShowCardInspectionOverlaySignal.Dispatch(GetCardInspectionConfig(cardViewId));
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Only Success changes any state; each failure reason just plays feedback.
        /// </summary>
        private void TryMoveCard(int cardId, CardLocation sourceLocation, CardLocation targetLocation)
        {
            MoveCardFailureReason moveCardResult = CanMoveCard(cardId, sourceLocation, targetLocation);
            switch (moveCardResult)
            {
                case MoveCardFailureReason.Success:
                    MoveCard(cardId, sourceLocation, targetLocation);

                    // The card's count in Deck after the move picks the move sound. It is read
                    // from Deck even when the target is Owned.
                    int countAfterAdd = CardCounts.GetCardCount(cardId, CardLocation.Deck);                    
                    GenericSoundSignal.Dispatch(GenericSoundData.GetInstance(DeckEditorView.GetAudioEventForMove(targetLocation, countAfterAdd)));
                    break;
                case MoveCardFailureReason.NotEnoughInSource:
                    GenericSoundSignal.Dispatch(GenericSoundData.GetInstance(DeckEditorView.AddFailedOutOfCardsAudioEvent));
                    break;
                case MoveCardFailureReason.TooManyInTarget:
                    GenericSoundSignal.Dispatch(GenericSoundData.GetInstance(DeckEditorView.AddFailedTooManyInStackAudioEvent));
                    break;
                case MoveCardFailureReason.TooManyInTargetCollection:
                    DeckEditorView.DeckHeaderDeckInfoBarView.PlayTooMany();
                    GenericSoundSignal.Dispatch(GenericSoundData.GetInstance(DeckEditorView.AddFailedTooManyInDeckAudioEvent));
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Order matters here. The source view is captured before counts and views change, because
        /// it may be removed once its count reaches zero. The target view is looked up only after
        /// AddCardViewForMove may have created it.
        /// </summary>
        private void MoveCard(int cardId, CardLocation sourceLocation, CardLocation targetLocation)
        {
            DeckEditorFlyingCardStarter flyingCardStarter = new DeckEditorFlyingCardStarter(DeckEditorView, FlyingCardFrameViewPool);
            if (DeckEditorView.DoCardFlyingAnim)
            {
                int sourceCardViewId = CardViews.FindViewIdForCardIdInLocation(cardId, sourceLocation);
                flyingCardStarter.CaptureSourceCard(sourceCardViewId);
            }
            
            CardCounts.RemoveCard(cardId, sourceLocation);
            CardCounts.AddCard(cardId, targetLocation, 1);

            RemoveCardViewForMove(cardId, sourceLocation);
            AddCardViewForMove(cardId, targetLocation);

            if (DeckEditorView.DoCardFlyingAnim)
            {
                int targetCardViewId = CardViews.FindViewIdForCardIdInLocation(cardId, targetLocation);
                if (targetCardViewId >= 0)
                {
                    flyingCardStarter.CaptureTargetCard(targetCardViewId);
                    flyingCardStarter.StartFlight(DeckEditorView.CardFlyingTime, DeckEditorView.CardFlyingFadeOutTime, DeckEditorView.CardFlyingTweenType);
                }
                else
                {
                    // Target is the "Power Stack" slot - there's no card there to animate to, so
                    // just fly to a generic location 
                    Canvas containingCanvas = DeckEditorView.GetComponentInParent<Canvas>();
                    Vector2 containingCanvasSize = ((RectTransform)containingCanvas.gameObject.transform).sizeDelta;
                    // Example: a 1920x1080 canvas gives the target (960, -880).
                    Vector2 targetPosition = new Vector2(containingCanvasSize.x / 2, - (containingCanvasSize.y - 200));
                    flyingCardStarter.CaptureArbitraryLocation(targetPosition);
                    flyingCardStarter.StartFlight(DeckEditorView.CardFlyingTime, DeckEditorView.CardFlyingTime, DeckEditorView.CardFlyingTweenType);
                }
            }

            // Moves that do not involve Deck leave the deck count unchanged, so the header is
            // refreshed only when Deck is the source or target.
            if (sourceLocation == CardLocation.Deck || targetLocation == CardLocation.Deck)
            {
                OnDeckContentsChanged();
            }
        }
        
        /// <summary>
        /// Reads the updated count, so CardCounts must change first. The view is kept and refreshed
        /// when its group allows zero-count cards or copies remain; otherwise it is removed.
        /// </summary>
        private void RemoveCardViewForMove(int cardId, CardLocation location)
        {
            CardScreenView.DeckEditorGroupConfig groupConfig = DeckEditorView.GetGroupConfig(location);
            
            int viewId = CardViews.FindViewIdForCardIdInLocation(cardId, location);
            OnCardRemovedForMove(viewId, location);
            
            if (groupConfig.AllowZeroCards || CardCounts.GetCardCount(cardId, location) != 0)
            {
                RefreshCardViewConfigAfterCountChange(viewId);
            }
            else
            {
                RemoveCardView(viewId);
            }
        }
        
        /// <summary>
        /// With no existing view, a new one is created only if the card passes the location's
        /// filter, and then the group is re-sorted. With an existing view, only its count is
        /// refreshed.
        /// </summary>
        private void AddCardViewForMove(int cardId, CardLocation location)
        {
            int viewId = CardViews.FindViewIdForCardIdInLocation(cardId, location);
            if (viewId == DeckEditorCardViewHolder.INVALID_CARD_VIEW_ID)
            {
                bool isCardVisible = IsCardWithinFilterForGroup(cardId, location);
                if (isCardVisible)
                {
                    viewId = AddNewCardViewToLocation(cardId, location);

                    // Assumes the location has at least one group view; the new view is sorted
                    // within the first group.
                    CardGroupView cardGroupView = DeckEditorView.CardScreenPanelManager.GetCardGroupViews(location)[0];
                    DeckEditorCardSorter cardSorter = GetCardSorterForLocation(location);
                    cardGroupView.Sort(cardSorter);

                    OnCardAddedForMove(viewId, true, location);
                }
            }
            else
            {
                RefreshCardViewConfigAfterCountChange(viewId);
                OnCardAddedForMove(viewId, false, location);
            }
        }

        private void OnCardRemovedForMove(int cardViewId, CardLocation location)
        {
            if (location == CardLocation.Deck)
            {
                DeckEditorView.DeckHeaderDeckInfoBarView.PlayRemove();
            }
        }
        
        /// <summary>
        /// New views wait for layout before growing in. Existing views bounce if they are visible
        /// and are then focused.
        /// </summary>
        private void OnCardAddedForMove(int cardViewId, bool isFirstCopyAdded, CardLocation location)
        {
            CardGroupView cardGroupView = DeckEditorView.CardScreenPanelManager.GetCardGroupView(cardViewId);
            
            if (isFirstCopyAdded)
            {
                WaitForLayoutUpdateThen(location, () => HandleNewlyAddedCardCreated(cardViewId));
            }
            else
            {
                // If it's offscreen it will be handled by the CardGroupView layout/animate mechanism
                if (cardGroupView.IsCardViewIdVisible(cardViewId))
                {
                    CollectionCardFrameView frameView = cardGroupView.GetCardFrameView(cardViewId);
                    frameView.AnimLittleBounce();
                }

                DeckEditorView.CardScreenPanelManager.FocusOnCard(cardViewId, assumeExpanded: false);
            }
            
            if (location == CardLocation.Deck)
            {
                DeckEditorView.DeckHeaderDeckInfoBarView.PlayAdd();
            }
        }

        protected override void HandleInventoryChanged()
        {
            // We sanity-check our deck against the inventory when the inventory changes - while this is important
            // to catch cases where out inventory fast-forwards, it also catches a bunch of race condition cases
            // where the inventory updates more frequently than it should, such as when we earn cards in PvP
            DeckData deckData = CardCounts.ToDeckData();
            
            List<int> sanitizedDeckList = DeckValidator.SanitizeDeckList(CardScreenConfig.HeroId, deckData, PlayerInventoryHolder.GetLocalPlayerInventory());
            // Requires the provider to be a PlayerDeckDeckEditorDataProvider, because the direct
            // cast throws otherwise.
            PlayerDeckDeckEditorDataProvider playerDeckCardSink = (PlayerDeckDeckEditorDataProvider) CardScreenConfig.DeckEditorDataProvider;
            playerDeckCardSink.SetDeckContentsOverride(sanitizedDeckList);
            
            base.HandleInventoryChanged();
            
            // The override applies only during the base rebuild, so later reads of the provider
            // return its normal contents.
            playerDeckCardSink.SetDeckContentsOverride(null);
            
            OnDeckContentsChanged();

            DeckEditorView.CardScreenPanelManager.SetHeaderCardCount(CardLocation.Unowned, CardCounts.GetCardTypeCount(CardLocation.Unowned).ToString());
        }

        private void HandleNewlyAddedCardCreated(int cardViewId)
        {
            // Defensive programming: we can race a game state update and a Stack creation, so just
            // check we're still in the list
            if (!CardViews.HasViewId(cardViewId))
            {
                return;
            }
            
            CardGroupView cardGroupView = DeckEditorView.CardScreenPanelManager.GetCardGroupView(cardViewId);
            
            // Because there can be a delay between this creation event firing and actually getting the new config,
            // the CardGroupView can animate in when it detects changes. In some cases, this will play the grow-in
            // animation before we have the final layout, teleporting it back to its old position.
            if (cardGroupView.IsCardViewIdVisible(cardViewId))
            {
                CollectionCardFrameView frameView = cardGroupView.GetCardFrameView(cardViewId);
                // Snap-hiding the frame and forcing an animator update reset it, so the grow-in
                // starts from hidden at the new layout.
                frameView.AnimSnapHide();
                frameView.ForceAnimatorUpdate();
                frameView.AnimGrowIn();
            }

            DeckEditorView.CardScreenPanelManager.FocusOnCard(cardViewId, assumeExpanded: false);
        }

        /// <summary>
        /// Called after moves that touch Deck, after autobuild, and after inventory rebuilds;
        /// subclasses can override it.
        /// </summary>
        protected virtual void OnDeckContentsChanged()
        {
            DeckEditorView.DeckHeaderDeckInfoBarView.SetDeckCardCount(CardCounts.GetCardCount(CardLocation.Deck), CardScreenConfig.DeckEditorDataProvider.GetRequiredDeckSize());
        }
        
        /// <summary>
        /// Returns the first Superpower-location card flagged as primary, in dictionary order, or
        /// -1 when there is none. Callers treat any negative id as no primary.
        /// </summary>
        private int GetPrimarySuperpowerCardId()
        {
            foreach (int superpowerCardId in CardCounts.GetCardCounts(CardLocation.Superpower).Keys)
            {
                CardData cardData = CardDataProvider.GetCardData(superpowerCardId);
                if (cardData.IsPrimaryPower)
                {
                    return superpowerCardId;
                }
            }

            return -1;
        }

        private void SaveOverExistingDeck(IEnumerable<int> cards)
        {
            CardScreenConfig.DeckEditorDataProvider.SaveOverDeck(cards);
        }

        /// <summary>
        /// HUD buttons are hidden while the confirmation screen shows; otherwise they follow the
        /// config's HideHudButtons flag.
        /// </summary>
        private void ShowConfirmationScreen(bool show)
        {
            DeckEditorInstantiatingView.ShowConfirmationScreen(show);
            DeckEditorInstantiatingView.ShowHudButtons(!show && !CardScreenConfig.HideHudButtons);
            
            if (show)
            {
                // Passes the localized template together with the current and required deck sizes.
                string countString = LocalizationMapper.TranslateString(DECK_EDITOR_CURRENT_COUNT_LOCKEY);
                DeckEditorInstantiatingView.SetConfirmationScreenCardCountText(countString, CardCounts.GetCardCount(CardLocation.Deck), CardScreenConfig.DeckEditorDataProvider.GetRequiredDeckSize());
            }
        }
    }
}
