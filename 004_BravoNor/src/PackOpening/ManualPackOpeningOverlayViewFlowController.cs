/*
 * Walks one pack through an opening driven by player taps: spin and open, then reward reveal, then
 * collect, then the completion callback. Each handler arms the next step by subscribing to a panel
 * or view signal, and sets the overlay animator triggers for the matching prompts. Rewards can be
 * revealed one tap at a time or all at once with the reveal-all button, and both paths end at the
 * all-revealed signal that leads to the collect prompt.
 */
using System;

namespace BravoNor.PackOpening
{
    public class ManualPackOpeningOverlayViewFlowController : PackOpeningOverlayViewFlowController
    {
        private readonly PackOpeningOverlayView View;
        private readonly PackOpeningPanelView Panel;
        private readonly Action OnDone;

        public ManualPackOpeningOverlayViewFlowController(PackOpeningOverlayView overlayView, PackOpeningPanelView panel,
                                                          Action onDone)
        {
            View = overlayView;
            Panel = panel;
            OnDone = onDone;
        }

        public virtual void StartFlow()
        {
            View.OverlayAnimator.SetTrigger("OpenPack");
            Panel.HidePackCounter();
            Panel.SpinAnimCompleteSignal.AddOnce(HandleSpinComplete);
            Panel.SpinPack();
        }

        private void HandleSpinComplete()
        {
            Panel.PackOpenedSignal.AddOnce(HandleFocusedPanelPackOpened);
            Panel.OpenPack();
        }

        private void HandleFocusedPanelPackOpened()
        {
            // This is a lasting listener rather than a one-shot one, so both the reveal-all
            // handler and the all-tapped handler remove it; otherwise a later reveal-all press
            // would still reach this panel.
            View.RevealAllTappedSignal.AddListener(HandleRevealAllButtonTapped);
            View.OverlayAnimator.SetTrigger("PromptToTapRewards");
            Panel.AllRewardsTappedSignal.AddOnce(HandleAllRewardsTapped);
            // Subscribed before ShowRewards so the signal is caught whichever way the rewards get
            // revealed.
            Panel.AllRewardsRevealedSignal.AddOnce(HandleAllRewardsRevealed);
            Panel.ShowRewards();
            Panel.SetRewardsInteractive(true);
        }

        private void HandleRevealAllButtonTapped()
        {
            View.RevealAllTappedSignal.RemoveListener(HandleRevealAllButtonTapped);
            Panel.RevealRemainingRewards();
        }

        private void HandleAllRewardsTapped()
        {
            View.RevealAllTappedSignal.RemoveListener(HandleRevealAllButtonTapped);
            View.OverlayAnimator.SetTrigger("AllRewardsTapped");
        }

        private void HandleAllRewardsRevealed()
        {
            View.CollectRewardsTappedSignal.AddOnce(HandleCollectRewardsTapped);
            View.OverlayAnimator.SetTrigger("PromptToCollectRewards");
        }

        private void HandleCollectRewardsTapped()
        {
            View.OverlayAnimator.SetTrigger("CollectRewards");
            Panel.RewardsCollectedSignal.AddOnce(HandleRewardsCollected);
            Panel.CollectRewards();
        }

        private void HandleRewardsCollected()
        {
            OnDone();
        }
    }
}
