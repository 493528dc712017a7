/*
 * On registration it tags the user as having seen the all-silver screen and saves; when the view
 * reports done, it tells the rewards coordinator that screen has finished, at most once.
 */
using strange.extensions.mediation.impl;
using BravoNor.Identity;
using BravoNor.Engine.Data;

namespace BravoNor.GameOver
{
    public class EarnedAllSilverViewMediator : Mediator
    {
        [Inject] public EarnedAllSilverView View { private get; set; }
        [Inject] public UserService UserService { private get; set; }
        [Inject] public RewardsCoordinator RewardsCoordinator { private get; set; }

        public override void OnRegister()
        {
            View.AllDoneSignal.AddListener(HandleAllDone);
            UserService.Tag(UserTag.HasSeenAcquiredAllSilver, 1);
            UserService.Save();
        }

        public override void OnRemove()
        {
            View.AllDoneSignal.RemoveListener(HandleAllDone);
        }

        /// <summary>
        /// Latch so repeated done signals reach the coordinator only once.
        /// </summary>
        private bool AllDone = false;
        private void HandleAllDone()
        {
            if (AllDone)
            {
                return;
            }

            AllDone = true;
            RewardsCoordinator.NoMoreSilverRewardsScreenFinished();
        }
    }
}
