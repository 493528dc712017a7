/*
 * Win summary screen whose public handlers turn Next Battle and Return to HQ presses into signals
 * for YouWonSummaryScreenViewMediator.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using strange.extensions.signal.impl;

namespace BravoNor.GameOver
{
    public class YouWonSummaryScreenView : View
    {
        public Signal NextBattleButtonPressedSignal = new Signal();
        public Signal ReturnToHqButtonPressedSignal = new Signal();
        
        /// <summary>
        /// The mediator sets the active state of all three buttons; the continue button has no
        /// signal here.
        /// </summary>
        public GameObject NextBattleButton;
        public GameObject ReturnToHqButton;
        public GameObject ContinueButton;

        public void HandleNextBattleButtonPressed()
        {
            NextBattleButtonPressedSignal.Dispatch();
        }

        public void HandleReturnToHqButtonPressed()
        {
            ReturnToHqButtonPressedSignal.Dispatch();
        }
    }
}
