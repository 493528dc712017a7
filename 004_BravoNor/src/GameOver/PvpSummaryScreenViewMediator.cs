/*
 * Connects the PvP summary buttons to GameOverFlowCoordinator. New Battle finishes the flow with
 * StartNewPvpGame, and Exit finishes it with ReturnToHq. In Challenge mode the New Battle button
 * is hidden.
 */
using BravoNor.Engine;
using BravoNor.Multiplayer.Networking;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.GameOver
{
	public class PvpSummaryScreenViewMediator : Mediator 
	{
        [Inject] public PvpSummaryScreenView View { private get; set; }
        [Inject] public GameOverFlowCoordinator FlowCoordinator { private get; set; }
        [Inject] public PvpModel PvpModel { private get; set; }

        public override void OnRegister()
        {
            View.ExitButtonPressedSignal.AddListener(HandleExitButtonPressed);
            View.NewBattleButtonPressedSignal.AddListener(HandleNewBattleButtonPressed);
            // This is checked once at registration. A later change of PvpModel.Mode does not show
            // or hide the button.
            if (PvpModel.Mode == PvpMode.Challenge) {
                View.NewBattleButton.SetActive(false);
            }
        }

        /// <summary>
        /// This removes exactly the listeners added in OnRegister.
        /// </summary>
        public override void OnRemove()
        {
            View.ExitButtonPressedSignal.RemoveListener(HandleExitButtonPressed);
            View.NewBattleButtonPressedSignal.RemoveListener(HandleNewBattleButtonPressed);
        }

        void HandleNewBattleButtonPressed()
        {
            FlowCoordinator.FinishGameOverFlow(GameOverFlowFinalAction.StartNewPvpGame);
        }

        void HandleExitButtonPressed()
        {
            FlowCoordinator.FinishGameOverFlow(GameOverFlowFinalAction.ReturnToHq);
        }
    }
}
