/*
 * Connects the pack rewards view to RewardsCoordinator: a tap starts the outro, and the end of the
 * outro tells the coordinator the packs are done.
 */
using BravoNor.Common;
using strange.extensions.mediation.impl;

namespace BravoNor.GameOver
{
    public class GameOverPackRewardsViewMediator : Mediator
    {
        [Inject]
        public GameOverPackRewardsView View { private get; set; }

        [Inject]
        public RewardsCoordinator Coordinator { private get; set; }

        public override void OnRegister()
        {
            View.ContinueTappedSignal.AddListener(HandleContinueTapped);
            View.CompleteSignal.AddListener(HandleViewComplete);
        }

        public override void OnRemove()
        {
            View.ContinueTappedSignal.RemoveListener(HandleContinueTapped);
            View.CompleteSignal.RemoveListener(HandleViewComplete);
        }

        private void HandleContinueTapped()
        {
            // Unsubscribing first means later taps are ignored, so the outro is triggered only
            // once.
            View.ContinueTappedSignal.RemoveListener(HandleContinueTapped);
            View.PlayOuttro();
        }

        private void HandleViewComplete()
        {
            // Also one-shot, so the coordinator is notified at most once for this view.
            View.CompleteSignal.RemoveListener(HandleViewComplete);
            Coordinator.HandleShowingPacksComplete();
        }
    }
}
