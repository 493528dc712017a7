/*
 * Turns the view's sequence completion into reward-flow progress. A non-zero RewardAmt is
 * dispatched for animation once and then zeroed so a second completion won't animate again, and
 * the coordinator is told the silver step is done.
 */
using strange.extensions.mediation.impl;

namespace BravoNor.GameOver
{
    public class GameOverRewardsViewMediator : Mediator
    {
        [Inject] public GameOverRewardsView View { private get; set; }
        [Inject] public RewardsCoordinator Coordinator { private get; set; }

        public override void OnRegister()
        {
            View.SequenceCompleteSignal.AddListener(HandleSequenceComplete);
        }

        private void HandleSequenceComplete()
        {
            if (View.RewardAmt != 0)
            {
                View.AnimateIncreaseSignal.Dispatch(View.RewardAmt);
                View.RewardAmt = 0;
            }

            Coordinator.HandleSilverComplete();
        }
    }
}
