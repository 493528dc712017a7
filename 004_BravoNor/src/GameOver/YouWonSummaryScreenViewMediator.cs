/*
 * Drives the win summary screen. It chooses which buttons to show at registration and turns the
 * first Next Battle or Return to HQ press into the final action of the game over flow.
 */
using strange.extensions.mediation.impl;

namespace BravoNor.GameOver
{
    public class YouWonSummaryScreenViewMediator : Mediator
    {
        [Inject]
        public YouWonSummaryScreenView View { private get; set; }
        [Inject]
        public Progression.ProgressionUtility ProgressionUtility { private get; set; }
        [Inject]
        public GameOverFlowCoordinator GameOverFlowCoordinator { private get; set; }

        /// <summary>
        /// Shared guard: the first press of either button wins, and later presses do nothing.
        /// </summary>
        private bool ButtonPressAlreadyHandled;
        
        public override void OnRegister()
        {
            View.NextBattleButtonPressedSignal.AddListener(HandleNextBattleButtonPressed);
            View.ReturnToHqButtonPressedSignal.AddListener(HandleReturnToHqButtonPressed);

            // Next Battle shows only when the progression has another battle. Return to HQ shows
            // with landing-screen access or when no next battle exists, so at least one of the two
            // is always visible. For example, no access with a next battle shows only Next Battle,
            // and no next battle shows only Return to HQ. Continue is always hidden.
            SetButtonVisibility(ProgressionUtility.HasNextBattleInCurrentProgression(), 
                ProgressionUtility.HasAccessToLandingScreen() || !ProgressionUtility.HasNextBattleInCurrentProgression(), 
                false);
        }

        private void SetButtonVisibility(bool showNextBattleButton, bool showReturnToHqButton, bool showContinueButton)
        {
            View.NextBattleButton.SetActive(showNextBattleButton);
            View.ReturnToHqButton.SetActive(showReturnToHqButton);
            View.ContinueButton.SetActive(showContinueButton);
        }

        public override void OnRemove()
        {
            View.NextBattleButtonPressedSignal.RemoveListener(HandleNextBattleButtonPressed);
            View.ReturnToHqButtonPressedSignal.RemoveListener(HandleReturnToHqButtonPressed);
            
            base.OnRemove();
        }

        private void HandleNextBattleButtonPressed()
        {
            if (ButtonPressAlreadyHandled)
            {
                return;
            }

            ButtonPressAlreadyHandled = true;

            GameOverFlowCoordinator.FinishGameOverFlow(GameOverFlowFinalAction.NextBattle);
        }

        private void HandleReturnToHqButtonPressed()
        {
            if (ButtonPressAlreadyHandled)
            {
                return;
            }

            ButtonPressAlreadyHandled = true;

            GameOverFlowCoordinator.FinishGameOverFlow(GameOverFlowFinalAction.ReturnToHq);
        }
    }
}
