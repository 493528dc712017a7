/*
 * Drives the card inspection overlay: it keeps three panels (previous, current, next) attached to
 * the snap scroller, recycles them as the user swipes, and runs one crafting transaction per
 * centered card through CraftBroker. Panels load asynchronously from ResourceCache, and
 * ActivePanelLoadRequests blocks input until all have arrived. Swipes and taps first commit a
 * pending craft, showing a blocking spinner while the commit runs and an error box if it fails.
 * Dismissal plays each panel's hide animation and pops the screen once the center panel reports it
 * is hidden.
 */
using System;
using System.Collections;
using BravoNor.Common;
using BravoNor.Crafting;
using BravoNor.Game;
using BravoNor.NetworkRequest;
using BravoNor.UI;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.CardInspection
{
    /*
     * The main controller for rendering and interacting with the Card Inspection screen. Ways of interacting with the screen:
     *   Tap: Close the view.
     *   Swipe right: Scroll to the previous card.
     *   Swipe left: Scroll to the next card.
     *   Buy/Sell: Modify the player's collection.
     *
     */
    public class CardInspectionOverlayViewMediator : strange.extensions.mediation.impl.Mediator
    {
        /// <summary>
        /// Localization keys for the crafting button labels; the undo key replaces an action label
        /// when the pending transaction already leans the opposite way.
        /// </summary>
        private const string BUY_BUTTON_KEY = "CRAFTING_CRAFT_BUTTON";
        private const string SELL_BUTTON_KEY = "CRAFTING_RECYCLE_BUTTON";
        private const string UNDO_BUTTON_KEY = "UNDO";

        // State
        private readonly CardInspectionPanelView[] ActivePanels = new CardInspectionPanelView[3];
        /// <summary>
        /// Panel loads started but not yet delivered; while nonzero, some ActivePanels slots (0
        /// previous, 1 center, 2 next) may still be null, so InteractionAllowed refuses input.
        /// </summary>
        private int ActivePanelLoadRequests;
        /// <summary>
        /// Index into Config.CardsToBeViewed of the centered card; scrolling passes it through
        /// WrapViewIndex to keep it in range.
        /// </summary>
        private int CurrentViewedIndex;
        /// <summary>
        /// Set once Dismiss starts, after which InteractionAllowed rejects every input.
        /// </summary>
        private bool Dismissed;
        private bool ShowingSpinner;
        /// <summary>
        /// The last visibility sent to the crafting animator, compared in UpdateCraftingUi so a
        /// trigger fires only when visibility changes.
        /// </summary>
        private bool CraftingShowing;

        public CardInspectionOverlayViewMediator()
        {
        }

        // View Injections
        [Inject]
        public CardInspectionOverlayView View { private get; set; }

        // Safe Injections
        [Inject] public GameObjectInstantiator GameObjectInstantiator { private get; set; }
        [Inject] public ResourceCache ResourceCache { private get; set; }
        [Inject] public ScreenLoader ScreenLoader { private get; set; }

        [Inject] public GenericSoundSignal GenericSoundSignal { private get; set; }
        [Inject] public DismissCardInspectionSignal DismissCardInspectionSignal { private get; set; }
        [Inject] public GameConfig GameConfig { private get; set; }

        [Inject] public CraftBroker CraftBroker { private get; set; }
        [Inject] public ShowScreenBlockingNetworkRequestSpinnerSignal ShowNetworkRequestSpinnerSignal { private get; set; }
        [Inject] public HideScreenBlockingNetworkRequestSpinnerSignal HideNetworkRequestSpinnerSignal { private get; set; }
        [Inject] public ShowGenericErrorMessageBoxSignal ShowGenericErrorMessageBoxSignal { private get; set; }
        [Inject] public LocalizationMapper LocalizedStrings { private get; set; }
        [Inject] public FeatureTogglesInterface Toggles { private get; set; }

        public override void OnRegister()
        {
            View.ConfigurationChangedSignal.AddListener(HandleConfigChanged);
            View.SnapScroller.ScrollLeftRequested.AddListener(HandleScrollLeftRequested);
            View.SnapScroller.ScrollRightRequested.AddListener(HandleScrollRightRequested);
            View.SnapScroller.Tapped.AddListener(HandleTapped);

            DismissCardInspectionSignal.AddListener(Dismiss);

            View.BuyButton.TapSignal.AddListener(HandleBuy);
            View.SellButton.TapSignal.AddListener(HandleSell);

            // Resets per-registration state before any config is applied.
            CraftingShowing = false;
            CurrentViewedIndex = 0;
            ActivePanelLoadRequests = 0;
            Dismissed = false;
            ShowingSpinner = false;
            // A config given to Configure before this registration dispatched its signal with no
            // listener, so it is applied here instead.
            if (View.Config != null)
            {
                HandleConfigChanged(View.Config);
            }
        }

        /// <summary>
        /// Will initiate a screen with the specified cards. Left panel will hold the previous card, center panel will be initial
        /// card, right panel will hold the next card. Note: Initially the previous card for this configuration may not exist.
        /// </summary>
        private void HandleConfigChanged(CardInspectionOverlayConfig config)
        {
            CurrentViewedIndex = config.InitiallyViewedCardIndex;
            // Five cards at index 0: with Wrapping the slots hold the ids at positions 4, 0 and 1;
            // without it, slot 0 is -1.
            int[] cardGuids = GetInspectedCardGuids(config, CurrentViewedIndex);

            for (int i = 0; i < 3; i++)
            {
                int cardGuid = cardGuids[i];
                // Per-iteration copy: the callbacks run after loading, when the shared loop
                // variable i would already be 3.
                int localPanelIndex = i;

                // A real card gets its contents and the reveal animation; an empty slot (-1) is
                // still created and attached, so the cycling methods find a panel in every slot.
                if (cardGuid >= 0)
                {
                    this.CreateCardInspectionPanel(delegate (CardInspectionPanelView panel)
                    {
                        this.PostCreationSetContentsAndAttach(panel, cardGuid, localPanelIndex);
                    });
                }
                else
                {
                    CreateCardInspectionPanel(delegate (CardInspectionPanelView panel)
                    {
                        this.SetAndAttachPanel(panel, localPanelIndex);
                    });
                }
            }

            // Opens a transaction for the centered card (-1 when the index is out of range) before
            // the panels may have loaded; UpdateCraftingUi skips the owned count while
            // ActivePanels[1] is still null.
            CraftBroker.StartCraftTransaction(cardGuids[1]);
            UpdateCraftingUi();
        }

        /// <summary>
        /// Returns a count 3 list of card type guids to be displayed in the UI. A -1 indicates empty inspection panel.
        /// </summary>
        private int[] GetInspectedCardGuids(CardInspectionOverlayConfig config, int currentViewedIndex)
        {
            int[] cardGuids = {-1, -1, -1};
            int prevIndex = currentViewedIndex - 1;
            int nextIndex = currentViewedIndex + 1;
            
            if (CardIndexInRange(currentViewedIndex))
            {
                cardGuids[1] = config.CardsToBeViewed[currentViewedIndex];
            }
            
            if (CardIndexInRange(prevIndex))
            {
                cardGuids[0] = config.CardsToBeViewed[prevIndex];
            }
            else if (config.Wrapping && config.CardsToBeViewed.Count > 0)
            {
                prevIndex = WrapViewIndex(prevIndex);
                cardGuids[0] = config.CardsToBeViewed[prevIndex];
            }
            
            if (CardIndexInRange(nextIndex))
            {
                cardGuids[2] = config.CardsToBeViewed[nextIndex];
            }
            else if (config.Wrapping && config.CardsToBeViewed.Count > 0)
            {
                // With a single card and Wrapping on, previous and next both wrap to position 0,
                // so all three slots show that card.
                nextIndex = WrapViewIndex(nextIndex);
                cardGuids[2] = config.CardsToBeViewed[nextIndex];
            }

            return cardGuids;
        }

        /// <summary>
        /// Measures against View.Config, which matches the config argument in every caller because
        /// Configure stores the config before dispatching.
        /// </summary>
        private bool CardIndexInRange(int index)
        {
            return index >= 0 && index < View.Config.CardsToBeViewed.Count;
        }

        /// <summary>
        /// A left swipe advances to the next card; input is dropped while panels load, a spinner
        /// shows, the screen is dismissing or an animation runs.
        /// </summary>
        private void HandleScrollLeftRequested()
        {
            if (!InteractionAllowed() || AnimationIsPlaying())
            {
                return;
            }
            // Any pending buy or sell is committed before moving, so each transaction covers only
            // the centered card; the scroll check runs only after a successful commit.
            CommitCraftThen(delegate()
            {
                if (CanScrollToNext())
                {
                    ScrollToNext();
                }
            });
        }

        /// <summary>
        /// Mirrors the left swipe, moving to the previous card.
        /// </summary>
        private void HandleScrollRightRequested()
        {
            if (!InteractionAllowed() || AnimationIsPlaying())
            {
                return;
            }
            CommitCraftThen(delegate()
            {
                if (CanScrollToPrev())
                {
                    ScrollToPrev();
                }
            });
        }

        /// <summary>
        /// Reached from scroller taps and from every panel's TappedSignal; closes the overlay once
        /// pending crafting is committed.
        /// </summary>
        private void HandleTapped()
        {   
            if (!InteractionAllowed() || AnimationIsPlaying())
            {
                return;
            }
            CommitCraftThen(delegate()
            {
                Dismiss();
            });
        }

        /// <summary>
        /// Runs onSuccess at once when nothing is pending; otherwise shows the blocking spinner and
        /// sets ShowingSpinner, which keeps InteractionAllowed false until the commit callback
        /// arrives. onSuccess is skipped if the commit fails.
        /// </summary>
        private void CommitCraftThen(Action onSuccess)
        {
            if (!CraftBroker.NeedsCommit())
            {
                onSuccess();
            }
            else
            {
                
                ShowNetworkRequestSpinnerSignal.Dispatch();
                ShowingSpinner = true;
                // StartCoroutine runs AddSomeLatency up to its first yield, and its only yield is
                // the final yield break, so all its work happens inside this callback.
                CraftBroker.CommitCurrentTransaction((success) => StartCoroutine(AddSomeLatency(success, onSuccess)));
            }
        }

        private IEnumerator AddSomeLatency(bool success, Action onSuccess)
        {
            // The spinner is hidden and ShowingSpinner cleared before branching, so both success
            // and failure re-enable input.
            HideNetworkRequestSpinnerSignal.Dispatch();
            ShowingSpinner = false;

            if (success)
            {
                onSuccess();
            }
            else
            {
                // A failed commit is not retried; when the player dismisses the error box,
                // HandleError discards the transaction.
                ShowGenericErrorMessageBoxSignal.Dispatch(new GenericErrorMessageBoxParameters
                {
                    AutomationId = "CraftFailure",
                    MessageText = "CRAFTING_NETWORK_ERROR",
                    OnDialogDismissed = HandleError
                });
            }
            yield break;
        }

        /// <summary>
        /// Discards the uncommitted transaction, then refreshes counts, prices and labels from
        /// CraftBroker's reset state.
        /// </summary>
        private void HandleError()
        {
            CraftBroker.ResetCurrentTransaction();
            UpdateCraftingUi();
        }

        /// <summary>
        /// Buying changes only the local transaction; nothing is committed until the next swipe or
        /// tap goes through CommitCraftThen.
        /// </summary>
        private void HandleBuy()
        {
            if (!InteractionAllowed() || AnimationIsPlaying())
            {
                return;
            }
            
            // The button was interactable only if CanBuy held at the last refresh;
            // UpdateCraftingUi then shows the new count, prices and labels.
            CraftBroker.TryBuy();
            UpdateCraftingUi();
            ActivePanels[1].PlayFrameBuyAnimation();
            View.CraftingContainerAnimator.SetTrigger("BuyTrigger");
        }

        /// <summary>
        /// Mirror of HandleBuy for selling, with the sell frame animation and trigger.
        /// </summary>
        private void HandleSell()
        {
            if (!InteractionAllowed() || AnimationIsPlaying())
            {
                return;
            }

            CraftBroker.TrySell();
            UpdateCraftingUi();
            ActivePanels[1].PlayFrameSellAnimation();
            View.CraftingContainerAnimator.SetTrigger("SellTrigger");
        }

        /// <summary>
        /// Refreshes crafting UI from CraftBroker: the center panel's owned count, an intro or
        /// outro trigger when visibility flips, and, while shown, balance, prices, labels and
        /// button states.
        /// </summary>
        private void UpdateCraftingUi ()
        {
            if (ActivePanels[1] != null)
            {
                ActivePanels[1].SetCardCount(CraftBroker.PostTransactionQuantityOwned());    
            }
            
            bool showCrafting = ShouldShowCrafting();
            // The animators will oscillate back and forth when the bool value changes if we don't check for this
            if (showCrafting != CraftingShowing)
            {
                View.CraftingContainerAnimator.SetTrigger(showCrafting ? "IntroTrigger" : "OutroTrigger");
                CraftingShowing = showCrafting;
            }

            if (CraftingShowing)
            {
                // Might display an undo label while changing card
                string buyLocBillKey = CraftBroker.IsNetSell() ? UNDO_BUTTON_KEY : BUY_BUTTON_KEY;
                // After one buy the transaction is a net buy, so the sell button reads as undo
                // while buy keeps its normal label.
                string sellLocBillKey = CraftBroker.IsNetBuy() ? UNDO_BUTTON_KEY : SELL_BUTTON_KEY;
                string buyLabelText = LocalizedStrings.TranslateString(buyLocBillKey);
                string sellLabelText = LocalizedStrings.TranslateString(sellLocBillKey);

                View.SparkBalance.SetText("{0}", CraftBroker.GetSparkBalance());
                View.BuyButton.interactable = CraftBroker.CanBuy();
                View.BuyButtonActionLabel.text = buyLabelText;
                // Prices carry a sign showing direction: a buy price of 50 shows as -50 and a sell
                // price of 50 as +50.
                View.BuyButtonPriceLabel.text = $"-{CraftBroker.GetBuyPrice()}";

                View.SellButton.interactable = CraftBroker.CanSell();
                View.SellButtonActionLabel.text = sellLabelText;
                View.SellButtonPriceLabel.text = $"+{CraftBroker.GetSellPrice()}";
            }
        }

        private bool ShouldShowCrafting()
        {
            bool canCraft = CraftBroker.IsCraftable();
            return canCraft && View.Config.ShowCrafting && !GameConfig.IsGameInProgress && Toggles.IsEnabled("EnableCrafting");
        }

        /// <summary>
        /// Mirrors OnRegister's subscriptions; Dismiss may already have removed the
        /// DismissCardInspectionSignal listener before this runs.
        /// </summary>
        public override void OnRemove()
        {
            View.ConfigurationChangedSignal.RemoveListener(HandleConfigChanged);
            View.SnapScroller.ScrollLeftRequested.RemoveListener(HandleScrollLeftRequested);
            View.SnapScroller.ScrollRightRequested.RemoveListener(HandleScrollRightRequested);
            View.SnapScroller.Tapped.RemoveListener(HandleTapped);

            DismissCardInspectionSignal.RemoveListener(Dismiss);

            View.BuyButton.TapSignal.RemoveListener(HandleBuy);
            View.SellButton.TapSignal.RemoveListener(HandleSell);
        }

        private bool InteractionAllowed ()
        {
            return ActivePanelLoadRequests == 0 // Do not receive events unless all panels are available
                   && !Dismissed // Do not receive events after dismissal
                   && !ShowingSpinner; // Do not receive events while background spinner is running
        }

        /// <summary>
        /// Parses as (crafting animator active and in neither Idle nor Hidden) or (center frame not
        /// in Shown), so either animation mid-play blocks input.
        /// </summary>
        private bool AnimationIsPlaying ()
        {
            return View.CraftingContainerAnimator.gameObject.activeInHierarchy && !View.CraftingContainerAnimator.GetCurrentAnimatorStateInfo(0).IsName("Idle") && !View.CraftingContainerAnimator.GetCurrentAnimatorStateInfo(0).IsName("Hidden")
                   || !ActivePanels[1].FrameAnimator.GetCurrentAnimatorStateInfo(0).IsName("Shown");
        }
        
        /// <summary>
        /// Rotates existing panels rather than reloading: the old center moves to slot 0, the old
        /// right to center, and the old left wraps to slot 2, where ScrollToNext refills it with
        /// the new next card.
        /// </summary>
        private void CyclePanelsLeft()
        {
            CardInspectionPanelView topPanel = ActivePanels[0];
            CardInspectionPanelView centerPanel = ActivePanels[1];
            CardInspectionPanelView bottomPanel = ActivePanels[2];
            SetAndAttachPanel(centerPanel, 0);
            SetAndAttachPanel(bottomPanel, 1);
            SetAndAttachPanel(topPanel, 2);
        }

        /// <summary>
        /// Reverse rotation for ScrollToPrev: the old right wraps to slot 0 and is refilled with
        /// the new previous card.
        /// </summary>
        private void CyclePanelsRight()
        {
            CardInspectionPanelView topPanel = ActivePanels[0];
            CardInspectionPanelView centerPanel = ActivePanels[1];
            CardInspectionPanelView bottomPanel = ActivePanels[2];
            SetAndAttachPanel(bottomPanel, 0);
            SetAndAttachPanel(topPanel, 1);
            SetAndAttachPanel(centerPanel, 2);
        }

        /// <summary>
        /// Brings index into 0..Count-1 by repeatedly adding or subtracting Count; with five cards,
        /// -1 becomes 4 and 5 becomes 0. Count must be above zero, since with zero the first loop
        /// never ends.
        /// </summary>
        private int WrapViewIndex(int index)
        {
            int cardGuidCount = View.Config.CardsToBeViewed.Count;

            while (index >= cardGuidCount)
            {
                index -= cardGuidCount;
            }
            while (index < 0)
            {
                index += cardGuidCount;
            }

            return index;
        }

        /// <summary>
        /// Fewer than two cards leaves nothing to scroll to even with wrapping; without wrapping
        /// the last index is the limit.
        /// </summary>
        private bool CanScrollToNext()
        {
            if (View.Config.CardsToBeViewed.Count < 2)
            {
                return false;
            }

            if (View.Config.Wrapping)
            {
                return true;
            }

            return CurrentViewedIndex < View.Config.CardsToBeViewed.Count - 1;
        }

        /// <summary>
        /// Panels are rotated and the scroller moved before contents are reassigned;
        /// SetInspectedCard then gives every slot its id again, and only the recycled right slot
        /// gets a different card.
        /// </summary>
        private void ScrollToNext()
        {
            CyclePanelsLeft();
            View.SnapScroller.ScrollLeft();
            CurrentViewedIndex = WrapViewIndex(CurrentViewedIndex + 1);
            int[] cardGuids = GetInspectedCardGuids(View.Config, CurrentViewedIndex);
            
            for (int i = 0 ; i < 3; i++)
            {
                ActivePanels[i].SetInspectedCard(cardGuids[i]);
            }

            CraftBroker.StartCraftTransaction(cardGuids[1]);
            UpdateCraftingUi();

            // Only the refilled right panel plays the reveal, and an empty slot (-1) stays
            // unrevealed.
            if (cardGuids[2] >= 0)
            {
                ActivePanels[2].PlayFrameRevealedAnimation();
            }
        }

        private bool CanScrollToPrev()
        {
            if (View.Config.CardsToBeViewed.Count < 2)
            {
                return false;
            }

            if (View.Config.Wrapping)
            {
                return true;
            }

            // Without wrapping the first card is the limit.
            return CurrentViewedIndex > 0;
        }

        private void ScrollToPrev()
        {
            CyclePanelsRight();
            View.SnapScroller.ScrollRight();
            CurrentViewedIndex = WrapViewIndex(CurrentViewedIndex - 1);
            int[] cardGuids = GetInspectedCardGuids(View.Config, CurrentViewedIndex);
            
            for (int i = 0 ; i < 3; i++)
            {
                ActivePanels[i].SetInspectedCard(cardGuids[i]);
            }

            CraftBroker.StartCraftTransaction(cardGuids[1]);
            UpdateCraftingUi();

            // Mirror of ScrollToNext: the refilled left panel reveals unless its slot is empty.
            if (cardGuids[0] >= 0)
            {
                ActivePanels[0].PlayFrameRevealedAnimation();
            }
        }

        /// <summary>
        /// Closes the overlay: pops the color description screen, plays the close sound and
        /// unsubscribes so repeated dismiss signals are ignored. Without a center panel the overlay
        /// pops immediately; otherwise popping waits for HandleFadedOut.
        /// </summary>
        private void Dismiss()
        {
            Dismissed = true;
            ScreenLoader.PopScreenByName("CardColorDescriptionScreen");
            GenericSoundSignal.Dispatch(GenericSoundData.GetInstance("UI_CloseInspectionView"));
            DismissCardInspectionSignal.RemoveListener(Dismiss);

            if (CraftingShowing)
            {
                // Sent only if crafting is visible, so a hidden container does not replay an
                // outro.
                View.CraftingContainerAnimator.SetTrigger("OutroTrigger");
            }
            
            if (ActivePanels[1] != null)
            {
                // Let the middle panel tell the mediator to dismiss the screen as soon as it's completely hidden.
                ActivePanels[1].HiddenSignal.AddListener(HandleFadedOut);
            }
            else
            {
                ScreenLoader.PopScreenByName("CardInspectionOverlay");
                return;
            }

            // Start dismiss animation for every panel.
            for (int i = 0; i < ActivePanels.Length; i++)
            {
                if (ActivePanels[i] != null)
                {
                    ActivePanels[i].PlayFrameHideAnimation();
                }
            }
        }

        private void HandleFadedOut()
        {
            // Once the center panel has finished fading out, we can pop the screen
            ActivePanels[1].HiddenSignal.RemoveListener(HandleFadedOut);
            ScreenLoader.PopScreenByName("CardInspectionOverlay");
        }

        private void CreateCardInspectionPanel(Action<CardInspectionPanelView> onCreated)
        {
            // Incremented before the request; HandlePanelCreated decrements only after onCreated
            // has placed the panel, so input stays blocked until then.
            ActivePanelLoadRequests++;
            this.ResourceCache.CacheResource("Prefabs/UI/CardInspectionPanel", delegate (string path, bool success)
            {
                HandlePanelResourceCached(path, success, onCreated);
            });
        }

        private void HandlePanelResourceCached(string path, bool success, Action<CardInspectionPanelView> onCreated)
        {
            // A failed load throws from the cache callback, and a null View returns early; in both
            // cases the pending count is never decremented.
            if (!success)
            {
                throw new Exception("Could not load Inspection Panel prefab @ " + path);
            }

            if (null == this.View)
                return;

            CardInspectionPanelView panelInstance = this.ResourceCache.GetInstance<CardInspectionPanelView>(path, this.GameObjectInstantiator,
                this.View.gameObject);
            HandlePanelCreated(panelInstance, onCreated);
        }

        private void HandlePanelCreated(CardInspectionPanelView panelInstance, Action<CardInspectionPanelView> onCreated)
        {
            // Panel taps take the same commit-then-dismiss path as scroller taps.
            panelInstance.TappedSignal.AddListener(HandleTapped);
            panelInstance.AudioAuxType = SoundManager.AudioAuxType.Inspector;

            onCreated(panelInstance);
            ActivePanelLoadRequests--;
        }

        private void PostCreationSetContentsAndAttach(CardInspectionPanelView panelView, int cardGuid, int panelIndex)
        {
            // The card is set and the reveal started before attaching, so the panel enters its
            // slot already showing its card.
            panelView.SetInspectedCard(cardGuid);
            panelView.PlayFrameRevealAnimation();
            SetAndAttachPanel(panelView, panelIndex);
        }

        /// <summary>
        /// Records the panel in its slot, reparents it under that slot's attach point and marks
        /// only slot 1 as focused; the cycling methods call this for every slot to re-home moved
        /// panels.
        /// </summary>
        private void SetAndAttachPanel(CardInspectionPanelView panelView, int panelIndex)
        {
            ActivePanels[panelIndex] = panelView; 
            GameObject attachPoint = GetAttachPointForPanel(panelIndex);
            AttachAndPositionPanel(panelView, attachPoint);
            panelView.SetFocusedPanel(panelIndex == 1);
        }

        /// <summary>
        /// Maps slots 0, 1 and 2 to the scroller's left, center and right attach points; any other
        /// index or a null View yields null.
        /// </summary>
        private GameObject GetAttachPointForPanel(int panelIndex)
        {
            if (null == this.View)
                return null;

            switch (panelIndex)
            {
                case 0:
                    return this.View.SnapScroller.LeftPanelAttachPoint;
                case 1:
                    return this.View.SnapScroller.CenterPanelAttachPoint;
                case 2:
                    return this.View.SnapScroller.RightPanelAttachPoint;
            }

            return null;
        }

        private void AttachAndPositionPanel(Component panel, GameObject attachPoint)
        {
            if (attachPoint == null)
            {
                // We are destroyed.
                return;
            }

            // Passing false keeps the panel's local transform, so it sits at the attach point's
            // position; layer and renderer sorting are then copied from the attach point so the
            // panel draws with the overlay.
            panel.gameObject.transform.SetParent(attachPoint.transform, false);
            UIUtilities.SetLayerRecursively(panel.gameObject, attachPoint.layer);
            UIUtilities.SetRendererSortingLayerFromCanvasCameraSetter(panel.gameObject, attachPoint);
        }
    }
}
