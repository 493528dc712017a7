/*
 * Strange View whose HandleButtonPressed dispatches ShowWhateverIsAfterTheSplashScreenSignal with
 * no payload.
 */
using BravoNor.Common;
using strange.extensions.mediation.impl;

namespace BravoNor.Progression
{
    public class PVEPretendItsRealButtonView : View
    {
        [Inject] public ShowWhateverIsAfterTheSplashScreenSignal ShowWhateverIsAfterTheSplashScreenSignal { private get; set; }

        public void HandleButtonPressed()
        {
            ShowWhateverIsAfterTheSplashScreenSignal.Dispatch();
        }
    }
}
