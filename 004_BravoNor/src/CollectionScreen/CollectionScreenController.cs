/*
 * Runs the collection screen on top of the shared card-screen base. Once SetDeckEditorView hands
 * it the view and config, it wires the faction, deck and hero-icon events, fills the header
 * counts, and sets each hero of the chosen faction to enabled or locked. A faction switch writes
 * the new faction into the shared CollectionScreenDataProvider, tears down card views and cached
 * sprites, and rebuilds CardCounts from that provider. Only after every sprite has loaded does it
 * re-add the cards and play the intro rollout. SelectedFaction mirrors the provider's faction and
 * is what the decks button forwards.
 */
using System;
using BravoNor.CardInspection;
using BravoNor.Common;
using BravoNor.Core.DeckEditor;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.DeckEditor;
using BravoNor.DeckEditor.Selector;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Game;
using BravoNor.HeroSelect;
using BravoNor.Inventory;
using BravoNor.UI;
using strange.extensions.signal.impl;

namespace BravoNor.CollectionScreen
{
    public class CollectionScreenController : CardScreenBaseController
    {
        /// <summary>
        /// Both views are assigned only in SetDeckEditorView, and every handler below assumes that
        /// call has already run.
        /// </summary>
        protected CollectionScreenView CollectionScreenView;
        protected CollectionScreenCollectionPanelView CollectionScreenCollectionPanelView;

        //data
        private FactionType SelectedFaction;

        [Inject] public HeroDataService HeroDataService { get; set; }
        [Inject] public ShowCardInspectionOverlaySignal ShowCardInspectionOverlaySignal { get; set; }
        [Inject] public DeckEditorDeckValidator DeckValidator { get; set; }
        [Inject] public AutoDeckBuilder AutoDeckBuilder { get; set; }
        [Inject] public ChannelLogger ChannelLogger { get; set; }
        [Inject] public ShowCardColorDescriptionSignal ShowCardColorDescriptionSignal { get; set; }
        [Inject] public PlayerInventoryHolder PlayerInventoryHolder { get; set; }
        [Inject] public ShowHeroDescriptionSignal ShowHeroDescriptionSignal { get; set; }
        [Inject] public ShowDeckSelectorScreenSignal ShowDeckSelectorScreenSignal { get; set; }
        [Inject] public LockedItemSignal LockedItemSignal { get; set; }
        [Inject] public AutoGUISoundEventGenerator AutoGUISoundEventGenerator { get; set; }

        public override void SetDeckEditorView(CardScreenView view, DeckEditorInstantiatingView owningView, CardScreenConfig config)
        {
            base.SetDeckEditorView(view, owningView, config);

            // View
            CollectionScreenView = (CollectionScreenView)view;

            SelectedFaction = CardScreenConfig.Faction;

            CollectionScreenView.OnFactionSelectButtonTapped.AddListener(HandleFactionChanged);
            CollectionScreenView.OnDecksButtonTapped.AddListener(HandleDeckButtonTapped);

            CollectionScreenCollectionPanelView = (CollectionScreenCollectionPanelView)CollectionScreenView.CardScreenPanelManager;
            CollectionScreenCollectionPanelView.OnHeroIconTapped.AddListener(HandleHeroIconTapped);

            // Owned and Unowned labels come from CardCounts, while SetupViewForFaction fills the
            // Superpower header.
            SetCardCountLabels();
            SetupViewForFaction(CardScreenConfig.Faction);
        }

        /// <summary>
        /// A hero counts as owned only when the local inventory has its id with a count above zero.
        /// A missing key or a count of 0 sends the locked-item signal, anchored at the
        /// instantiating view's transform, instead of the description.
        /// </summary>
        private void HandleHeroIconTapped(string heroId)
        {
            var hero = HeroDataService.GetHero(heroId);
            var playerInventory = PlayerInventoryHolder.GetLocalPlayerInventory();

            if (playerInventory.Heroes.ContainsKey(heroId) &&
                playerInventory.Heroes[heroId] > 0)
            {
                ShowHeroDescriptionSignal.Dispatch(hero);
            }
            else
            {
                LockedItemSignal.Dispatch(DeckEditorInstantiatingView.transform);
            }
        }

        private void HandleFactionChanged(FactionType faction)
        {
            var dataProvider = (CollectionScreenDataProvider)CardScreenConfig.DeckEditorDataProvider;
            // Tapping the faction that is already active returns here, so no teardown or sprite
            // reload takes place.
            if (faction == dataProvider.Faction)
            {
                return;
            }

            // This runs while the data provider still holds the faction being left.
            MarkAllCardsAsSeen(CardLocation.Owned);

            //Update settings
            CurrentFilter = string.Empty;
            UpdateFilterViewState();

            SelectedFaction = faction;
            // The card-count rebuild below reads from this provider, so the faction has to be set
            // before it.
            dataProvider.Faction = faction;

            SetupViewForFaction(faction);
            // Panel input is turned off while old cards and sprites are torn down and the new
            // faction's sprites load.
            CollectionScreenCollectionPanelView.SetInteractionEnabled(false);
            CollectionScreenCollectionPanelView.ClearAllCardViews();
            // Sprites are stripped from pooled frames and outstanding loads are cancelled before
            // the cache is cleared and unused assets are unloaded, so no frame still holds a
            // released sprite.
            CollectionCardFrameViewPool.RemoveSpritesFromCards();
            CardSpriteCache.CancelOutstandingLoads();
            CardSpriteCache.ClearCache();
            ResourceLoader.UnloadUnusedAssets();

            CardCounts.BuildFromDeckDataProvider(string.Empty, CardScreenConfig.DeckEditorDataProvider);
            SetCardCountLabels();
            // The callback runs only once sprites for every card type in the rebuilt counts have
            // loaded.
            CardSpriteCache.LoadSpritesAsync(CardCounts.GetAllCardTypes(), OnAllCardSpritesLoadedForFactionSwitch);
        }

        private void HandleDeckButtonTapped()
        {
            // Sends the faction last chosen on this screen, which starts as the config's faction.
            ShowDeckSelectorScreenSignal.Dispatch(SelectedFaction);
        }

        private void OnAllCardSpritesLoadedForFactionSwitch()
        {
            ClearAllCardViews();
            AddAllCardsToView();

            // Layout must settle for each group that holds cards before the panel prepares and
            // plays the intro rollout.
            WaitForLayoutUpdateThen(GetCardLocationListForEachGroupWithCards(), () =>
            {
                CollectionScreenCollectionPanelView.PrepareIntroRollout();
                DoIntroRollout();
            });
        }

        private void HandleHeroColorTapped(CardColor cardColor)
        {
            ShowCardColorDescriptionSignal.Dispatch(cardColor);
        }

        /// <summary>
        /// Example: if the faction has 5 heroes and the inventory holds 2 of them with a count
        /// above zero, those 2 are enabled, 3 are locked, and the Superpower header reads "2/5".
        /// Heroes of other factions are neither counted nor updated.
        /// </summary>
        private void SetupViewForFaction(FactionType faction)
        {
            CollectionScreenCollectionPanelView.SetFaction(faction);
            ApplyAutoGuiToHeroIcons();

            var playerInventory = PlayerInventoryHolder.GetLocalPlayerInventory();
            var allHeroIds = HeroDataService.GetAllHeroIds();

            var superpowerCount = 0;
            var superpowerHaveCount = 0;

            for (var i = 0; i < allHeroIds.Count; i++)
            {
                var heroId = allHeroIds[i];
                var hero = HeroDataService.GetHero(heroId);
                if (hero.Faction != faction)
                {
                    continue;
                }

                superpowerCount++;
                var inInv = playerInventory.Heroes.ContainsKey(heroId) && playerInventory.Heroes[heroId] > 0;
                superpowerHaveCount += inInv ? 1 : 0;
                CollectionScreenCollectionPanelView.SetHeroIconState(heroId, inInv ?
                    DeckHeaderHeroSelectionPanelView.HeroIconState.Enabled :
                    DeckHeaderHeroSelectionPanelView.HeroIconState.Locked, true);
            }

            CollectionScreenView.CardScreenPanelManager.SetHeaderCardCount(CardLocation.Superpower,
                string.Format("{0}/{1}", superpowerHaveCount, superpowerCount));
        }

        private void ApplyAutoGuiToHeroIcons()
        {
            // Passing true includes inactive buttons, so hero icons that are currently hidden also
            // get sound handlers.
            var buttons = CollectionScreenCollectionPanelView.gameObject.GetComponentsInChildren<UnityEngine.UI.Button>(true);
            AutoGUISoundEventGenerator.AddHandlersForButtons(buttons, "CollectionScreen");
        }

        private void SetCardCountLabels()
        {
            // Owned shows a total of copies, while Unowned shows a number of distinct card types.
            // For example, one owned card held 3 times plus two unowned cards gives 3 and 2.
            CollectionScreenView.CardScreenPanelManager.SetHeaderCardCount(CardLocation.Owned, CardCounts.GetCardCount(CardLocation.Owned).ToString());
            CollectionScreenView.CardScreenPanelManager.SetHeaderCardCount(CardLocation.Unowned, CardCounts.GetCardTypeCount(CardLocation.Unowned).ToString());
        }

        /// <summary>
        /// Cards are grouped by color, and the group index is the color's sorting order from
        /// CardColorUtils.
        /// </summary>
        protected override int GetGroupIndexForCard(int cardId)
        {
            var cardData = CardDataProvider.GetCardData(cardId);
            return GetGroupIndexForColor(cardData.Color);
        }

        private int GetGroupIndexForColor(CardColor color)
        {
            return CardColorUtils.GetSortingOrder(color);
        }

        protected override void HandleCardButtonTapped(int cardViewId, CollectionCardButtonUnderlayView.ButtonStyleType buttonType)
        {
            base.HandleCardButtonTapped(cardViewId, buttonType);

            // Only Info is handled: it plays the view's info sound and opens card inspection. Add,
            // Remove and any other style throw ArgumentOutOfRangeException after the base handler
            // has run.
            switch (buttonType)
            {
                case CollectionCardButtonUnderlayView.ButtonStyleType.Add:
                case CollectionCardButtonUnderlayView.ButtonStyleType.Remove:
                default:
                    throw new ArgumentOutOfRangeException();
                case CollectionCardButtonUnderlayView.ButtonStyleType.Info:
                    GenericSoundSignal.Dispatch(GenericSoundData.GetInstance(CollectionScreenView.InfoTappedAudioEvent));
                    ShowCardInspectionOverlaySignal.Dispatch(GetCardInspectionConfig(cardViewId));
                    break;
            }
        }

        protected override void HandleInventoryChanged()
        {
            base.HandleInventoryChanged();
            // Labels are refreshed after the base call, so they read the counts as the base leaves
            // them.
            SetCardCountLabels();
        }

        protected override void OnBackButtonPressed()
        {
            // Owned cards are marked seen before the base handles the back press.
            MarkAllCardsAsSeen(CardLocation.Owned);
            base.OnBackButtonPressed();
        }
    }
}
