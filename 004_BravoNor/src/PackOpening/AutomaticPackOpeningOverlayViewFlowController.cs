/*
 * Plays one pack's opening with no player input. After a delay it spins the pack, opens it when
 * the spin finishes, shows the rewards, reveals the rest after another delay, and calls the
 * completion callback after a final delay. Each step subscribes a one-shot listener to the panel
 * signal before starting the action that raises it, so control passes along the chain of handlers.
 * The delays come from the view's bulk-open settings and run as coroutines on the view.
 */
using System;
using System.Collections;
using UnityEngine;

namespace BravoNor.PackOpening
{
    public class AutomaticPackOpeningOverlayViewFlowController : PackOpeningOverlayViewFlowController
    {
        private readonly PackOpeningOverlayView View;
        private readonly PackOpeningPanelView Panel;
        private readonly Action OnDone;

        public AutomaticPackOpeningOverlayViewFlowController(PackOpeningOverlayView overlayView,
                                                             PackOpeningPanelView panel, Action onDone)
        {
            View = overlayView;
            Panel = panel;
            OnDone = onDone;
        }

        /// <summary>
        /// Waits the given seconds of scaled game time, then runs the action once.
        /// </summary>
        IEnumerator DelayCoroutine(float seconds, Action action)
        {
            yield return new WaitForSeconds(seconds);
            action();
        }

        public virtual void StartFlow()
        {
            Panel.HidePackCounter();
            Panel.SetAnimatorRate(View.BulkOpenAnimatorSpeed);
            View.StartCoroutine(DelayCoroutine(View.BulkOpenPackTapDelay, HandleFocusedPanelPackTapped));
        }

        private void HandleFocusedPanelPackTapped()
        {
            // The listener is added before SpinPack, so the signal cannot fire before anything is
            // listening; the later steps follow the same order.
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
            Panel.ShowRewards();
            Panel.SetRewardsInteractive(true);
            View.StartCoroutine(DelayCoroutine(View.BulkOpenRevealAllTapDelay, HandleRevealAllButtonTapped));
        }

        private void HandleRevealAllButtonTapped()
        {
            Panel.AllRewardsRevealedSignal.AddOnce(HandleAllRewardsRevealed);
            Panel.RevealRemainingRewards();
        }

        private void HandleAllRewardsRevealed()
        {
            View.StartCoroutine(DelayCoroutine(View.BulkOpenSeeRewardsDelay, OnDone));
        }
    }
}
