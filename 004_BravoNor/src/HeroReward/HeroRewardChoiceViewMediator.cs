/*
 * Runs the two-option hero reward choice: it loads a mini inspection panel into each option, lets
 * the player claim one hero, and then shows that hero's newly added starting cards in two color
 * groups before finishing. Control moves through chained callbacks. The subresource-load signal
 * starts both panel loads, and the second panel to arrive enables claiming and dispatches the
 * loaded signal. A claim plays a selection animation; its end loads card views for the first
 * color, then the second. Each non-empty group then runs its intro, grid and collect steps, and
 * the outro's end dispatches the complete signal. In every list, index 0 is option 1 (left) and
 * index 1 is option 2 (right).
 */
using System;
using System.Collections.Generic;
using BravoNor.CardInspection;
using BravoNor.Common;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Decks;
using BravoNor.Engine.Utilities;
using BravoNor.Game;
using BravoNor.HeroSelect;
using BravoNor.Inventory;
using strange.extensions.mediation.impl;
using BravoNor.Utilities;

namespace BravoNor.HeroReward
{
    public class HeroRewardChoiceViewMediator : Mediator
    {
        private const string MINIHEROINSPECTIONPANEL_PREFAB = "Prefabs/UI/MiniHeroInspectionPanel";

        [Inject] public HeroRewardChoiceView View { private get; set; }
        [Inject] public HeroRewardChoiceStartSignal HeroRewardChoiceStartSignal { private get; set; }
        [Inject] public HeroRewardChoiceLoadedSignal HeroRewardChoiceLoadedSignal { private get; set; }
        [Inject] public HeroRewardChoiceCompleteSignal HeroRewardChoiceCompleteSignal { private get; set; }
        [Inject] public AddHeroesToLocalPlayerInventorySignal AddHeroesToLocalPlayerInventorySignal { private get; set; }
        [Inject] public ShowCardInspectionOverlaySignal ShowCardInspectionOverlaySignal { private get; set; }
        [Inject] public HeroRewardChoiceBeginSubresourceLoadSignal LoadSubresourceSignal { private get; set; }
        [Inject] public EnsureDeckExistsForHeroSignal EnsureDeckExistsForHeroSignal { private get; set; }
        [Inject] public ResourceInstantiator ResourceInstantiator { private get; set; }
        [Inject] public HeroDataService HeroDataService { private get; set; }
        [Inject] public LocalizationMapper LocalizationMapper { private get; set; }
        [Inject] public HeroRewardChoiceCardViewFactory CardViewFactory { private get; set; }
        [Inject] public ScreenLoader ScreenLoader { private get; set; }
        [Inject] public ISyncCoordinator ServerSyncCoordinator { private get; set; }
        [Inject] public AddUnownedInitialCardsForHeroSignal AddUnownedInitialCardsForHeroSignal { private get; set; }
        [Inject] public CardDataProvider CardDataProvider { private get; set; }

        /// <summary>
        /// Pending panel loads, one slot per option; a slot is nulled when its panel arrives, so
        /// OnRemove cancels only loads still in flight.
        /// </summary>
        private List<ResourceLoadRequest> ActiveLoadRequests;
        private List<HeroInspectionPanelView> AttachedInspectionPanelViews;
        /// <summary>
        /// Maps card id to the number of copies the claim added. It is filled by the
        /// AddUnownedInitialCardsForHero callback and must be set before the selection animation
        /// ends, because LoadCardsForColor iterates it then.
        /// </summary>
        private Dictionary<int, int> AddedInitialCards;
        private List<string> RewardHeroIds;
        private List<HeroRewardOptionView> OptionViews;
        private HeroRewardChoiceConfig HeroRewardChoiceConfig;
        
        /// <summary>
        /// False until both panels have loaded and false again after a claim, so exactly one option
        /// can be claimed, and only once both are shown.
        /// </summary>
        private bool CanClaim;
        /// <summary>
        /// Counts down from 2 as panels arrive; reaching 0 marks the screen as loaded.
        /// </summary>
        private int RewardViewsToLoad;
        /// <summary>
        /// Index of the claimed option, read after the selection animation to pick the panel and
        /// the hero.
        /// </summary>
        private int ClaimedOption;

        public override void OnRegister()
        {
            HeroRewardChoiceConfig = View.HeroRewardChoiceConfig;
            RewardHeroIds = View.RewardOptionsHeroIds;

            // With fewer than two hero ids there is no choice to offer, so the flow completes at
            // once and no lists or listeners are created; the null check in OnRemove covers this
            // path.
            if (RewardHeroIds.Count < 2)
            {
                HeroRewardChoiceCompleteSignal.Dispatch(HeroRewardChoiceConfig);
                return;
            }

            View.MainCanvas.worldCamera = UnityEngine.Camera.main;
            // Two null slots, so the load callbacks can assign by index 0 and 1 in whatever order
            // they arrive.
            ActiveLoadRequests = new List<ResourceLoadRequest> { null, null };
            AttachedInspectionPanelViews = new List<HeroInspectionPanelView> { null, null };
            OptionViews = new List<HeroRewardOptionView> { View.RewardOption1, View.RewardOption2 };
        
            SetupListeners();
            // Asset loads wait for the loadable screen to dispatch this signal from OnScreenLoaded
            // instead of starting during registration.
            LoadSubresourceSignal.AddListener(StartAssetLoadRequests);
        }

        /// <summary>
        /// Cancels any panel load still pending and the card view factory's active request, then
        /// requests a player inventory sync and runs it.
        /// </summary>
        public override void OnRemove()
        {
            RemoveListeners();
            if (ActiveLoadRequests != null)
            {
                foreach (ResourceLoadRequest request in ActiveLoadRequests)
                {
                    if (request != null)
                        request.Cancel();
                }
            }
            CardViewFactory.CancelActiveRequest();
            ServerSyncCoordinator.RequestSyncLevel(SyncDataType.PlayerInventory, SyncLevelRequired.AlwaysTry);
            ServerSyncCoordinator.SyncData();
            LoadSubresourceSignal.RemoveListener(StartAssetLoadRequests);
        }

        private void StartAssetLoadRequests()
        {
            // Reset before starting both loads, because each load callback decrements it.
            RewardViewsToLoad = 2;
            ActiveLoadRequests[0] = ResourceInstantiator.InstantiatePrefabAsync<HeroInspectionPanelView>(MINIHEROINSPECTIONPANEL_PREFAB, 
                view => HandleMiniInspectionViewCreated(view, 0));
            ActiveLoadRequests[1] = ResourceInstantiator.InstantiatePrefabAsync<HeroInspectionPanelView>(MINIHEROINSPECTIONPANEL_PREFAB, 
                view => HandleMiniInspectionViewCreated(view, 1));
        }

        private void HandleMiniInspectionViewCreated(HeroInspectionPanelView view, int index)
        {
            // Cleared first so that OnRemove no longer cancels a request that has already
            // delivered its view.
            ActiveLoadRequests[index] = null;
            AttachedInspectionPanelViews[index] = view;
            view.SetInspectedHero(RewardHeroIds[index]);
            view.PlayFrameRevealAnimation();
            view.ShowLinkText();
            view.SetFocusedPanel(true);
            view.AudioAuxType = SoundManager.AudioAuxType.Inspector;
        
            if (HeroRewardChoiceConfig.IsFTUE)
            {
                view.ShowFTUEText();
            }

            // The index captured per panel makes a tap on a panel inspect that panel's own hero.
            view.TappedSignal.AddListener(() => HandleRewardTapped(index));
            // The panel takes the attach point's layer before it is reparented, so it draws on the
            // same layer as its option; SetParent with false keeps its local position, rotation
            // and scale.
            UI.UIUtilities.SetLayerRecursively(view.gameObject, OptionViews[index].RewardAttachPoint.layer);
            view.transform.SetParent(OptionViews[index].RewardAttachPoint.transform, false);
        
            RewardViewsToLoad--;
            // Only the second panel to arrive enables claiming and reports the view as loaded,
            // which lets the loadable screen send its ready notification.
            if (RewardViewsToLoad == 0)
            {
                CanClaim = true;
                HeroRewardChoiceLoadedSignal.Dispatch();
            }
        }

        private void HandleRewardTapped(int index)
        {
            string heroId = RewardHeroIds[index];
            HeroConfig heroConfig = HeroDataService.GetHero(heroId);
            // Only the hero's first superpower card is shown, as a single card without wrapping.
            int superpowerCardId = heroConfig.SuperpowerCardIds[0];
        
            ShowCardInspectionOverlaySignal.Dispatch(new CardInspectionOverlayConfig
            {
                CardsToBeViewed = new List<int> { superpowerCardId }, 
                InitiallyViewedCardIndex = 0, 
                Wrapping = false
            });
        }

        private void HandleStartSignalDispatched()
        {
            View.PlayIntroAnimation();
        }

        private void HandleReward1ChooseButtonClick()
        {
            Claim(0);
        }

        private void HandleReward2ChooseButtonClick()
        {
            Claim(1);
        }

        private void Claim(int rewardPosition)
        {
            // Ignores clicks that come before both panels have loaded and any click after the
            // first claim.
            if (!CanClaim)
                return;
        
            ScreenLoader.DisableInteractionOnTopScreen();
            ClaimedOption = rewardPosition;
            CanClaim = false;
            // Grants the hero, its unowned initial cards and a deck for it, then records the
            // choice in the config that the complete signal later carries.
            AddHeroesToLocalPlayerInventorySignal.Dispatch(new List<string>() { RewardHeroIds[rewardPosition] });
            // The callback stores the card id to count map that LoadCardsForColor reads after the
            // selection animation.
            AddUnownedInitialCardsForHeroSignal.Dispatch(RewardHeroIds[rewardPosition], (newCards) =>
            {
                AddedInitialCards = newCards;
            });
            EnsureDeckExistsForHeroSignal.Dispatch(RewardHeroIds[rewardPosition]);
            HeroRewardChoiceConfig.SelectedHeroId = RewardHeroIds[rewardPosition];
            // Option 0 plays the left selection animation and option 1 the right.
            if (rewardPosition == 0)
            {
                View.PlayLeftSelectedAnimation();
            }
            else
            {
                View.PlayRightSelectedAnimation();
            }
        }

        private void HandleSelectedAnimationDidFinish()
        {
            AttachedInspectionPanelViews[ClaimedOption].PlayFrameHideTextAnimation();
            // Colors must be stored first, because each load filters by the group's HeroColor.
            FindAndStoreHeroColors();
            // Card views are created one color at a time: the first load's callback starts the
            // second.
            LoadCardsForColor(View.CollectCardsView1.HeroColor, OnLoadColor1CardsComplete);
        }

        private void FindAndStoreHeroColors()
        {
            string heroId = RewardHeroIds[ClaimedOption];
            HeroConfig heroConfig = HeroDataService.GetHero(heroId);
            // The hero's first color goes to group 1 and the second to group 2, so the hero needs
            // at least two colors.
            var colors = Common.CardColorUtils.GetColors(heroConfig.Colors);
            View.CollectCardsView1.HeroColor = colors[0];
            View.CollectCardsView2.HeroColor = colors[1];
            View.SetFaction(heroConfig.Faction);
        }

        /// <summary>
        /// Expands the added-cards map into one list entry per copy for cards of the given color.
        /// For example, {101: 2, 205: 1} where only card 101 matches gives [101, 101]. The factory
        /// creates the views under the card anchor and then calls onComplete.
        /// </summary>
        private void LoadCardsForColor(Engine.Components.CardColor heroColor, Action<Dictionary<int, Game.CardView>> onComplete)
        {
            List<int> cardsToLoad = new List<int>();
            foreach (KeyValuePair<int, int> cardIdAndCount in AddedInitialCards)
            {
                int cardId = cardIdAndCount.Key;
                int count = cardIdAndCount.Value;
                if (CardDataProvider.GetCardData(cardId).Color == heroColor)
                {
                    for (int i = 0; i < count; i++)
                    {
                        cardsToLoad.Add(cardId);
                    }
                }
            }

            CardViewFactory.CreateCardViews(cardsToLoad, onComplete, View.CardAnchor.gameObject);
        }

        private void OnLoadColor1CardsComplete(Dictionary<int, Game.CardView> cardViews)
        {
            AddCardsToViewFromDictionary(View.CollectCardsView1, cardViews);
            LoadCardsForColor(View.CollectCardsView2.HeroColor, OnLoadColor2CardsComplete);
        }
    
        private void OnLoadColor2CardsComplete(Dictionary<int, Game.CardView> cardViews)
        {
            AddCardsToViewFromDictionary(View.CollectCardsView2, cardViews);
            ShuffleCardsIn();
        }

        /// <summary>
        /// Only the dictionary values are used; each view is added to the group's card list and
        /// shown in hand.
        /// </summary>
        private void AddCardsToViewFromDictionary(NewHeroColorCollectCardView view, Dictionary<int, Game.CardView> cardViews)
        {
            foreach (var keyValuePair in cardViews)
            {
                view.Cards.Add(keyValuePair.Value);
                keyValuePair.Value.ShowInHand();
            }
        }

        private void ShuffleCardsIn()
        {
            // The collected text starts with group 1's color and count; CollectPage1CardsComplete
            // switches it to group 2 when that group has cards.
            View.SetCardsCollectedText(View.CollectCardsView1.HeroColor, 
                View.CollectCardsView1.Cards.Count, LocalizationMapper);
            View.PlayCollectIntro();
        }

        private void HandleCollectIntroFinished()
        {
            // An empty group 1 skips its grid and collect steps and moves straight to group 2.
            if (View.CollectCardsView1.Cards.Count > 0)
            {
                // Finishing the grid calls StartCollectingCards through the grid-complete signal,
                // and the end of group 1's collection calls CollectPage1CardsComplete.
                View.CollectCardsView1.ArrangeInGrid();
                return;
            }
            
            CollectPage1CardsComplete();
        }

        private void StartCollectingCards()
        {
            View.CollectCardsView1.CollectCards();
        }

        private void CollectPage1CardsComplete()
        {
            // Group 2 arranges and then collects through its own signals, and its completion plays
            // the outro; if every added card had the first color, group 2 is empty and the outro
            // plays at once.
            if (View.CollectCardsView2.Cards.Count > 0)
            {
                View.SetCardsCollectedText(View.CollectCardsView2.HeroColor, 
                    View.CollectCardsView2.Cards.Count, 
                    LocalizationMapper);
                View.CollectCardsView2.ArrangeInGrid();
                return;
            }
            
            HandleAllCardsCollected();
        }

        private void HandleAllCardsCollected()
        {
            View.PlayCollectOutro();
        }

        /// <summary>
        /// Reached from the outro's finish signal; the config now holds SelectedHeroId.
        /// </summary>
        private void TransitionToNextScreen()
        {
            HeroRewardChoiceCompleteSignal.Dispatch(HeroRewardChoiceConfig);
        }
        
        private void SetupListeners()
        {
            HeroRewardChoiceStartSignal.AddListener(HandleStartSignalDispatched);
            View.SelectionMadeAnimationDidFinishSignal.AddListener(HandleSelectedAnimationDidFinish);
            View.RewardOption1.RewardChooseButtonClickedSignal.AddListener(HandleReward1ChooseButtonClick);
            View.RewardOption2.RewardChooseButtonClickedSignal.AddListener(HandleReward2ChooseButtonClick);
            View.CollectIntroFinishSignal.AddListener(HandleCollectIntroFinished);
            View.CollectOutroFinishSignal.AddListener(TransitionToNextScreen);
            View.CollectCardsView1.OnArrangeInGridCompleteSignal.AddListener(StartCollectingCards);
            View.CollectCardsView1.OnMoveToCollectionCompleteSignal.AddListener(CollectPage1CardsComplete);
            View.CollectCardsView2.OnMoveToCollectionCompleteSignal.AddListener(HandleAllCardsCollected);
            // Group 2's grid completion goes straight to its CollectCards, while group 1's goes
            // through StartCollectingCards.
            View.CollectCardsView2.OnArrangeInGridCompleteSignal.AddListener(View.CollectCardsView2.CollectCards);
        }

        /// <summary>
        /// Mirrors SetupListeners one for one, so any listener added there needs a matching removal
        /// here.
        /// </summary>
        private void RemoveListeners()
        {
            HeroRewardChoiceStartSignal.RemoveListener(HandleStartSignalDispatched);
            View.SelectionMadeAnimationDidFinishSignal.RemoveListener(HandleSelectedAnimationDidFinish);
            View.RewardOption1.RewardChooseButtonClickedSignal.RemoveListener(HandleReward1ChooseButtonClick);
            View.RewardOption2.RewardChooseButtonClickedSignal.RemoveListener(HandleReward2ChooseButtonClick);
            View.CollectIntroFinishSignal.RemoveListener(HandleCollectIntroFinished);
            View.CollectOutroFinishSignal.RemoveListener(TransitionToNextScreen);
            View.CollectCardsView1.OnArrangeInGridCompleteSignal.RemoveListener(StartCollectingCards);
            View.CollectCardsView1.OnMoveToCollectionCompleteSignal.RemoveListener(CollectPage1CardsComplete);
            View.CollectCardsView2.OnMoveToCollectionCompleteSignal.RemoveListener(HandleAllCardsCollected);
            View.CollectCardsView2.OnArrangeInGridCompleteSignal.RemoveListener(View.CollectCardsView2.CollectCards);
        }
    }
}
