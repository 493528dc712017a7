/*
 * Loss summary screen whose public handlers turn Play Again and Return to HQ presses into signals
 * that YouLostSummaryScreenViewMediator listens to.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using strange.extensions.signal.impl;
using UnityEngine.UI;

namespace BravoNor.GameOver
{
    public class YouLostSummaryScreenView : View
    {
        public Signal PlayAgainButtonPressedSignal = new Signal();
        public Signal ReturnToHqButtonPressedSignal = new Signal();
        
        /// <summary>
        /// Button objects that the mediator can hide.
        /// </summary>
        public GameObject PlayAgainButton;
        public GameObject ReturnToHqButton;

        public void HandlePlayAgainButtonPressed()
        {
            PlayAgainButtonPressedSignal.Dispatch();
        }

        public void HandleReturnToHqButtonPressed()
        {
            ReturnToHqButtonPressedSignal.Dispatch();
        }
    }
}
