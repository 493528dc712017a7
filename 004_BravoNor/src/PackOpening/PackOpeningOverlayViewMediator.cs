/*
 * Coordinates the whole pack opening screen. When a pack list arrives, it builds one panel per
 * pack, loads each pack's mesh and art, sorts the rewards and focuses the first panel. For each
 * focused pack it waits for a tap on the pack or for the open-all button. A tap runs a manual flow
 * controller for that one pack. The open-all button runs automatic flow controllers back to back
 * over a batch called the working set, which also limits the panels that sit beside the center or
 * can be scrolled to. After the last pack or batch, it reports funnel progress, grants hero
 * rewards and shows hero narratives, whose completion dispatches the finished signal.
 */
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.Inventory;
using BravoNor.Progression;
using BravoNor.Utilities;
using BravoNor.CopernicusEvents;
using BravoNor.Decks;
using BravoNor.HeroReward;
using strange.extensions.context.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.PackOpening
{
    public class PackOpeningOverlayViewMediator : Mediator
    {
        private const string PACK_MESH_PREFAB_PATH = "Prefabs/UI/Store/Packs/PackMesh";
        private const string PACK_ART_TEXTURE_PATH_FORMAT = "Store/PackArt2D/{0}";

        // Temporary pack art
        public const string PACK_ART_SPRITE_FALLBACK = "stickerpack_starter";

        /// <summary>
        /// One panel per pack in list order; entries become null once their panel is destroyed.
        /// </summary>
        private List<PackOpeningPanelView> AllPanels;
        private PackOpeningPanelView FocusedPanel;

        /// <summary>
        /// First index and length of the range of panels opened together; a manual tap sets a
        /// length of one.
        /// </summary>
        private int PanelWorkingSetMin;
        private int PanelWorkingSetCount;

        /// <summary>
        /// Counts packs finished by either flow since the pack list was last set.
        /// </summary>
        private int OpenedPackCount;
        private int CurrentPanelIndex;
        /// <summary>
        /// Set while an open-all batch runs, so each newly focused pack continues automatically
        /// instead of waiting for a tap.
        /// </summary>
        private bool AutomaticFlowStarted;
        /// <summary>
        /// True only between the automatic batch's collect prompt and the collect tap.
        /// </summary>
        private bool ManualScrollingEnabled;

        private PackOpeningOverlayViewFlowController FlowController;

        [Inject]
        public PackOpeningOverlayView View { private get; set; }

        [Inject]
        public ResourceInstantiator ResourceInstantiator { private get; set; }

        [Inject]
        public ResourceLoader ResourceLoader { private get; set; }

        [Inject]
        public MarkAllUnopenedPacksAsOpenedSignal MarkAllUnopenedPacksAsOpenedSignal { private get; set; }

        [Inject]
        public PackOpeningFinishedSignal PackOpeningFinishedSignal { private get; set; }

        [Inject]
        public LocalizationMapper LocalizationMapper { private get; set; }

        [Inject]
        public HeroPurchasedNarrativeScreenManager HeroPurchasedNarrativeScreenManager { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        [Inject(ContextKeys.CONTEXT)]
        public IContext Context { private get; set; }

        [Inject]
        public global::SoundManagerInterface SoundManager { private get; set; }

        [Inject]
        public AddUnownedInitialCardsForHeroSignal AddUnownedInitialCardsForHeroSignal { private get; set; }

        [Inject]
        public ProgressionUtility ProgressionUtility { private get; set; }

        [Inject]
        public FunnelProgressTracker FunnelProgressTracker { private get; set; }

        [Inject]
        public EnsureDeckExistsForHeroSignal EnsureDeckExistsForHeroSignal { private get; set; }
        
        [Inject]
        public ViewConfigurator ViewConfigurator { private get; set; }
        
        public override void OnRegister()
        {
            View.PacksToOpenChangedSignal.AddListener(HandlePacksToOpenSpecified);
            // Finishing the hero narratives ends the screen through the same handler as the back
            // button.
            HeroPurchasedNarrativeScreenManager.OnCompleteSignal.AddListener(HandleBackButtonTapped);
            // Stays true while this mediator is registered and is cleared in OnRemove.
            ViewConfigurator.PackOpening = true;

            // Covers a config assigned before registration, when the change signal may have gone
            // out before this listener was added.
            if (View.PacksToOpen.Count > 0)
            {
                HandlePacksToOpenSpecified();
            }
        }

        public override void OnRemove()
        {
            ViewConfigurator.PackOpening = false;
            View.PacksToOpenChangedSignal.RemoveListener(HandlePacksToOpenSpecified);
            HeroPurchasedNarrativeScreenManager.OnCompleteSignal.RemoveListener(HandleBackButtonTapped);
        }

        private void HandlePacksToOpenSpecified()
        {
            // Needs at least one pack, since panel 0 is focused below. Adding each panel to the
            // context lets it be mediated and injected like any other view.
            AllPanels = View.CreatePanels(View.PacksToOpen.Count);
            for (var i = 0; i < AllPanels.Count; i++)
            {
                var panel = AllPanels[i];
                Context.AddView(panel);
            }

            // PanelWorkingSetCount is not reset here; while it is zero, as before any pack is
            // tapped, only the center panel is attached.
            SetCurrentFocusPanel(0);
            PanelWorkingSetMin = 0;
            OpenedPackCount = 0;

            for (var i = 0; i < AllPanels.Count; i++)
            {
                var packView = GetPackViewForPackId(View.PacksToOpen[i].PackArtAsset);
                AllPanels[i].SetAttachedPack(packView);

                // Sorting in place changes the config's own list, so later readers of PacksToOpen
                // see the same order.
                SortRewards(View.PacksToOpen[i].Rewards);
                AllPanels[i].SetDisplayedRewards(View.PacksToOpen[i].Rewards);
            }

            if (View.PacksToOpen.Count > 1)
            {
                View.ShowOpenAllButton();
            }

            StartFlow();
        }

        private void SortRewards(List<PackOpeningScreenConfig.PackRewardDisplay> rewards)
        {
            // Sorts by descending rarity, so rarities 1, 3, 2 become 3, 2, 1.
            rewards.Sort((a, b) => b.Rarity.CompareTo(a.Rarity));
        }

        private PackView GetPackViewForPackId(string packArtAsset)
        {
            // Each call instantiates a fresh pack mesh; if that fails, null is returned and the
            // panel gets a null pack.
            var newPack = ResourceInstantiator.InstantiatePrefab<PackView>(PACK_MESH_PREFAB_PATH);
            if (newPack == null)
            {
                ChannelLogger.LogError("MTX",
                    $"No pack mesh asset found at path: {PACK_MESH_PREFAB_PATH}");
                return null;
            }

            // For art asset "gold" the path is Store/PackArt2D/gold. If that sprite is missing,
            // the fallback art is tried, and if that is missing too the pack still receives a null
            // sprite.
            var packArtAssetPath = string.Format(PACK_ART_TEXTURE_PATH_FORMAT, packArtAsset);
            var sprite = ResourceLoader.LoadResource<Sprite>(packArtAssetPath);
            if (sprite == null)
            {
                ChannelLogger.LogWarning("MTX",
                    string.Format("No pack art found at asset path: {0}", packArtAssetPath));

                // Load up a fallback if the sprite is not available.
                packArtAssetPath = string.Format(PACK_ART_TEXTURE_PATH_FORMAT, PACK_ART_SPRITE_FALLBACK);
                sprite = ResourceLoader.LoadResource<Sprite>(packArtAssetPath);
                if (sprite == null)
                {
                    ChannelLogger.LogError("MTX",
                        string.Format("No pack art BACKUP found at path: {0}", packArtAssetPath));
                }
            }

            newPack.SetPackSprite(sprite);

            return newPack;
        }

        private void SetPackCounters()
        {
            // Example: with 7 panels, the focus at index 2 and BulkOpenMaxPacks 3, 5 packs remain,
            // so the counter shows 5 and the button uses the some-packs text formatted with 3.
            // With 2 remaining the maximum is 2, equal to the remainder, so the all-packs text is
            // used.
            var allCount = AllPanels.Count;
            var currentlyOpened = CurrentPanelIndex;
            var totalRemaining = allCount - currentlyOpened;

            if (totalRemaining > 1)
            {
                FocusedPanel.ShowPackCounter(totalRemaining);
            }
            else
            {
                FocusedPanel.HidePackCounter();
            }


            var maxToOpen = GetMaxPacksToOpenFromCurrentIndex();
            if (maxToOpen < totalRemaining)
            {
                var format = LocalizationMapper.TranslateString(View.BulkOpenSomeKey);
                var label = string.Format(format, maxToOpen);
                View.BulkOpenButtonLabel.text = label;
            }
            else
            {
                View.BulkOpenButtonLabel.text = LocalizationMapper.TranslateString(View.BulkOpenAllKey);
            }
        }

        private void SetCurrentFocusPanel(int index)
        {
            // The scroll direction follows the index change: moving forward scrolls left, moving
            // back scrolls right, and the same index does not scroll.
            var previousIndex = CurrentPanelIndex;
            CurrentPanelIndex = index;
            FocusedPanel = AllPanels[index];

            // Start scroll animation.
            if (CurrentPanelIndex > previousIndex)
            {
                View.SnapScroller.ScrollLeft();
            }

            if (CurrentPanelIndex < previousIndex)
            {
                View.SnapScroller.ScrollRight();
            }

            SetAttachedPanels(index - 1, index, index + 1);
        }

        private void SetAttachedPanels(int leftPanelIndex, int centerPanelIndex, int rightPanelIndex)
        {
            // Neighbours that are out of range or outside the working set become null, and
            // AttachPanels leaves those slots empty; the center is indexed directly, so it must
            // exist.
            var leftPanel = IsPanelInWorkingSet(leftPanelIndex) ? AllPanels[leftPanelIndex] : null;
            var centerPanel = AllPanels[centerPanelIndex];
            var rightPanel = IsPanelInWorkingSet(rightPanelIndex) ? AllPanels[rightPanelIndex] : null;

            View.AttachPanels(leftPanel, centerPanel, rightPanel);
        }

        private void StartFlow()
        {
            // Runs for every newly focused pack; the choice between tap and open-all is made only
            // once its rewards are created.
            SetPackCounters();

            FocusedPanel.ShowPack();
            FocusedPanel.CreateDisplayedRewards(HandleRewardsCreated);

            var soundParams = new AudioEventParameters("Play_UI_PackOpening_Pack_Appear");
            SoundManager.PostAudioEvent(soundParams);
        }

        private void HandleRewardsCreated()
        {
            // Inside a batch the next pack opens without input. Otherwise the pack tap and the
            // open-all button both wait as one-shot listeners, and each handler removes the other
            // so only one flow starts.
            if (AutomaticFlowStarted)
            {
                StartAutomaticFlow();
            }
            else
            {
                View.OpenAllButtonTappedSignal.AddOnce(HandleOpenAllButtonTapped);
                FocusedPanel.PackTappedSignal.AddOnce(HandlePackTapped);

                var remainingPanelCount = AllPanels.Count - OpenedPackCount;
                var hasMultiplePacks = remainingPanelCount > 0;
                View.OverlayAnimator.SetTrigger(hasMultiplePacks ? "ShowPackWithOpenAll" : "ShowPack");
            }
        }

        private void HandlePackTapped()
        {
            // Cancels the pending open-all listener so a later press cannot start a second flow
            // for this pack.
            View.OpenAllButtonTappedSignal.OnceListener -= HandleOpenAllButtonTapped;

            // A working set of one keeps neighbours unattached and out of scroll range.
            SetPanelWorkingSet(CurrentPanelIndex, 1);

            AutomaticFlowStarted = false;
            FlowController = new ManualPackOpeningOverlayViewFlowController(View, FocusedPanel,
                HandleManualFlowComplete);
            FlowController.StartFlow();
        }

        private void HandleOpenAllButtonTapped()
        {
            FocusedPanel.PackTappedSignal.OnceListener -= HandlePackTapped;

            View.OverlayAnimator.SetTrigger("OpenPack");

            // Example: with the focus at 0 of 7 packs and BulkOpenMaxPacks 3, the set is 0..2, and
            // those packs are opened one after another.
            SetPanelWorkingSet(CurrentPanelIndex, GetMaxPacksToOpenFromCurrentIndex());
            StartAutomaticFlow();
        }

        private void StartAutomaticFlow()
        {
            AutomaticFlowStarted = true;
            FlowController = new AutomaticPackOpeningOverlayViewFlowController(View, FocusedPanel,
                HandleAutomaticFlowComplete);
            FlowController.StartFlow();
        }

        private void HandleManualFlowComplete()
        {
            OpenedPackCount++;

            HandleCurrentPackNoLongerInUse();

            // Manual packs go strictly in order, and the last one leads straight to the final
            // reward handling.
            var hasMorePanels = CurrentPanelIndex + 1 < AllPanels.Count;
            if (!hasMorePanels)
            {
                StartManualPostOpeningFlow();
            }
            else
            {
                SetCurrentFocusPanel(CurrentPanelIndex + 1);
                StartFlow();
            }
        }

        private void HandleAutomaticFlowComplete()
        {
            OpenedPackCount++;

            HandleCurrentPackNoLongerInUse();

            var nextIndex = CurrentPanelIndex + 1;

            // If this indeed points to a panel in our working set.
            // Go ahead start opening it.
            var nextWorkingIndex = nextIndex - PanelWorkingSetMin;
            // Example: with set min 0 and count 3, finishing index 2 gives a next index of 3, and
            // 3 - 0 = 3 is not below 3, so the batch ends with the collect prompt. Only the upper
            // bound is checked because the next index lies above the set's start.
            var isValidPanelInWorkingSet = nextWorkingIndex < PanelWorkingSetCount;
            if (isValidPanelInWorkingSet)
            {
                SetCurrentFocusPanel(CurrentPanelIndex + 1);
                StartFlow();

                TriggerAutoPackWhooshInAudioEvent();
                TriggerAutoPackWhooshOutAudioEvent();
            }
            else
            {
                StartAutomaticPostOpeningFlow();
            }
        }

        private void DeletePanelsNoLongerInUse()
        {
            for (var i = 0; i < AllPanels.Count; i++)
            {
                var panel = AllPanels[i];
                if (null != panel && panel.CanBeRemoved)
                {
                    Object.Destroy(panel.gameObject);
                    // Destroyed entries are set to null so later passes skip them.
                    AllPanels[i] = null;
                }
            }
        }

        /// <summary>
        /// For performance reasons we destroy all of our rewards and animating packs once their use is done.
        /// </summary>
        private void HandleCurrentPackNoLongerInUse()
        {
            // Destroying before flagging keeps the panel just finished alive one step longer.
            // After pack 0 completes only panel 0 is flagged; after pack 1 completes, panel 0 is
            // destroyed and panel 1 is flagged.
            DeletePanelsNoLongerInUse();
            AllPanels[CurrentPanelIndex].CanBeRemoved = true;
        }

        private void TriggerAutoPackWhooshInAudioEvent()
        {
            var soundParams = new AudioEventParameters("Play_UI_PackOpening_Pack_Whoosh_In");
            SoundManager.PostAudioEvent(soundParams);
        }

        private void TriggerAutoPackWhooshOutAudioEvent()
        {
            var soundParams = new AudioEventParameters("Play_UI_PackOpening_Pack_Whoosh_Out");
            SoundManager.PostAudioEvent(soundParams);
        }

        private void StartManualPostOpeningFlow()
        {
            OnAllPacksCollected();
        }

        private void StartAutomaticPostOpeningFlow()
        {
            View.CollectRewardsTappedSignal.AddOnce(HandlePostAutoFlowCollectRewards);
            View.OverlayAnimator.SetTrigger("PromptToCollectRewards");

            // The player can scroll within the finished batch until the collect button is tapped.
            View.PrepareForManualScrolling();
            ManualScrollingEnabled = true;
        }

        private void HandlePostAutoFlowCollectRewards()
        {
            ManualScrollingEnabled = false;
            View.OverlayAnimator.SetTrigger("CollectRewards");

            FocusedPanel.RewardsCollectedSignal.AddOnce(HandlePostAutoFlowRewardsCollected);
            // Collection runs on the focused panel, and its completion signal decides what
            // follows.
            FocusedPanel.CollectLotsOfRewards();
        }

        private void HandlePostAutoFlowRewardsCollected()
        {
            // Example: with set min 0, count 3 and 7 packs, 3 < 7, so panel 3 starts the next
            // round. With min 6 and count 1, 7 is not below 7, so the screen moves to final
            // handling.
            var foundAnotherWorkingSet = PanelWorkingSetMin + PanelWorkingSetCount < AllPanels.Count;
            if (foundAnotherWorkingSet)
            {
                // Clearing the flag makes the next pack wait for a tap or open-all again.
                AutomaticFlowStarted = false;
                SetCurrentFocusPanel(PanelWorkingSetMin + PanelWorkingSetCount);
                // SetCurrentFocusPanel(3) attached panel 2 as a left neighbour because the old set
                // still includes it. This call drops panel 2, and panel 4 stays out because it is
                // outside that old set.
                SetAttachedPanels(-1, CurrentPanelIndex, CurrentPanelIndex + 1);
                StartFlow();
            }
            else
            {
                OnAllPacksCollected();
            }
        }

        private void OnAllPacksCollected()
        {
            HandleFunnelProgress();
            MarkAllUnopenedPacksAsOpenedSignal.Dispatch();

            // First find all purchased heroes.
            var collectedHeroes = FindAllCollectedHeroes();
            for (var i = 0; i < collectedHeroes.Count; i++)
            {
                AddUnownedInitialCardsForHeroSignal.Dispatch(collectedHeroes[i], rewards=>{});
                EnsureDeckExistsForHeroSignal.Dispatch(collectedHeroes[i]);
            }

            // Then show a narrative for each one and wait for it to be closed.
            HeroPurchasedNarrativeScreenManager.ShowNarratives(collectedHeroes);
        }

        private List<string> FindAllCollectedHeroes()
        {
            var heroIdsList = new List<string>();
            for (var i = 0; i < View.PacksToOpen.Count; i++)
            {
                var pack = View.PacksToOpen[i];
                for (var j = 0; j < pack.Rewards.Count; j++)
                {
                    var reward = pack.Rewards[j];
                    if (reward.Type == PackReward.RewardType.Hero)
                    {
                        heroIdsList.Add(reward.AssetId);
                    }
                }
            }

            return heroIdsList;
        }

        private void HandleBackButtonTapped()
        {
            PackOpeningFinishedSignal.Dispatch(View.Config);
        }

        private void HandleScrollLeftRequested()
        {
            // Index + 1 for a left scroll matches SetCurrentFocusPanel, where a higher index
            // scrolls left.
            AttemptManualScrollTo(CurrentPanelIndex + 1);
        }

        private void HandleScrollRightRequested()
        {
            AttemptManualScrollTo(CurrentPanelIndex - 1);
        }

        private void AttemptManualScrollTo(int newIndex)
        {
            // Do nothing if scrolling is disabled.
            if (!ManualScrollingEnabled)
            {
                return;
            }

            // Can't scroll to index out of out working set.
            if (!IsPanelInWorkingSet(newIndex))
            {
                return;
            }

            SetCurrentFocusPanel(newIndex);

            var soundParams = new AudioEventParameters("Play_UI_PackOpening_Scroll");
            SoundManager.PostAudioEvent(soundParams);
        }

        private bool IsPanelInWorkingSet(int newIndex)
        {
            // Example: min 3 and count 3 accept 3, 4 and 5; an index of -1 or AllPanels.Count is
            // rejected regardless of the set.
            return newIndex >= 0 && newIndex < AllPanels.Count &&
                   newIndex >= PanelWorkingSetMin && newIndex < PanelWorkingSetMin + PanelWorkingSetCount;
        }

        private int GetMaxPacksToOpenFromCurrentIndex()
        {
            var allCount = AllPanels.Count;
            var currentlyOpened = CurrentPanelIndex;
            var totalRemaining = allCount - currentlyOpened;
            // Returns the smaller of the packs remaining from the focus and BulkOpenMaxPacks; for
            // example, 5 remaining and a maximum of 3 give 3.
            return totalRemaining > View.BulkOpenMaxPacks ? View.BulkOpenMaxPacks : totalRemaining;
        }

        private void SetPanelWorkingSet(int startingPanelIndex, int panelCount)
        {
            PanelWorkingSetMin = startingPanelIndex;
            PanelWorkingSetCount = panelCount;
        }

        private void HandleFunnelProgress()
        {
            // Only the three deckbuilder tutorial stages report an open-packs funnel event; any
            // other stage reports nothing.
            switch (ProgressionUtility.GetPlantFtueProgress())
            {
                case (PlantFtueProgress.InDeckbuilderTutorial1):
                    FunnelProgressTracker.CompleteEvent(CopernicusFunnelEventsVersionThree.OpenPacks1);
                    break;
                case (PlantFtueProgress.InDeckbuilderTutorial2):
                    FunnelProgressTracker.CompleteEvent(CopernicusFunnelEventsVersionThree.OpenPacks2);
                    break;
                case (PlantFtueProgress.InDeckbuilderTutorial3):
                    FunnelProgressTracker.CompleteEvent(CopernicusFunnelEventsVersionThree.OpenPacks3);
                    break;
                default:
                    // Do nothing.
                    break;
            }
        }
    }
}
