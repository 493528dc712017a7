/*
 * Ends the game over flow from the loss summary screen by turning a Play Again or Return to HQ
 * press into the matching final action on GameOverFlowCoordinator. The Return to HQ button is
 * hidden when the player has no access to the landing screen.
 */
using strange.extensions.mediation.impl;

namespace BravoNor.GameOver
{
    public class YouLostSummaryScreenViewMediator : Mediator
    {
        [Inject]
        public YouLostSummaryScreenView View { private get; set; }
        [Inject]
        public Progression.ProgressionUtility ProgressionUtility { private get; set; }
        [Inject]
        public GameOverFlowCoordinator GameOverFlowCoordinator { private get; set; }

        /// <summary>
        /// Shared by both buttons, so only the first press of either one finishes the flow; any
        /// later press, including one on the other button, is ignored.
        /// </summary>
        private bool ButtonPressAlreadyHandled;
        
        public override void OnRegister()
        {
            View.PlayAgainButtonPressedSignal.AddListener(HandlePlayAgainButtonPressed);
            View.ReturnToHqButtonPressedSignal.AddListener(HandleReturnToHqButtonPressed);
            
            // Checked once at registration; the button stays in this state for the life of this
            // mediator.
            if (!ProgressionUtility.HasAccessToLandingScreen())
            {
                DisableReturnToHqButton();
            }
        }

        public override void OnRemove()
        {
            View.PlayAgainButtonPressedSignal.RemoveListener(HandlePlayAgainButtonPressed);
            View.ReturnToHqButtonPressedSignal.RemoveListener(HandleReturnToHqButtonPressed);
            
            base.OnRemove();
        }

        private void DisableReturnToHqButton()
        {
            View.ReturnToHqButton.SetActive(false);
        }

        private void HandlePlayAgainButtonPressed()
        {
            if (ButtonPressAlreadyHandled)
            {
                return;
            }

            ButtonPressAlreadyHandled = true;

            GameOverFlowCoordinator.FinishGameOverFlow(GameOverFlowFinalAction.PlayAgain);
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
