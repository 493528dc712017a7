/*
 * Turns the two button presses of the PvP summary screen into signals. The mediator subscribes to
 * those signals and may hide NewBattleButton.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;

namespace BravoNor.GameOver
{
	public class PvpSummaryScreenView : View 
	{
        public Signal NewBattleButtonPressedSignal = new Signal();
        public Signal ExitButtonPressedSignal = new Signal();

        public GameObject NewBattleButton;
        public GameObject ExitButton;

        public void HandleNewBattleButtonPressed() {
            NewBattleButtonPressedSignal.Dispatch();
        }

        public void HandleExitButtonPressed() {
            ExitButtonPressedSignal.Dispatch();
        }
    }
}
