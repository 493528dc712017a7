/*
 * Wires the plant HQ click to ShowPlantHeadQuartersSignal and puts the view straight into its
 * unlocked idle state at registration; the unlock sequence is not started here.
 */
using BravoNor.Common;
using strange.extensions.mediation.impl;

namespace BravoNor.LandingScreen
{
    public class LandingScreenPlantHqViewMediator : Mediator
    {
        [Inject]
        public LandingScreenPlantHqView View { private get; set; }

        [Inject]
        public ShowPlantHeadQuartersSignal ShowPlantHeadQuartersSignal { private get; set; }

        public override void OnRegister()
        {
            View.ButtonClickedSignal.AddListener(HandleButtonClicked);
            base.OnRegister();
            View.ShowPlantHeadquartersIdle();
        }

        public override void OnRemove()
        {
            View.ButtonClickedSignal.RemoveListener(HandleButtonClicked);
            base.OnRemove();
        }

        private void HandleButtonClicked()
        {
            ShowPlantHeadQuartersSignal.Dispatch();
        }
    }
}
