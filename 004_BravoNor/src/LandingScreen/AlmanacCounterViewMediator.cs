/*
 * Fills the almanac counter once, when the mediator registers, with the unlock count from
 * ProgressionUtility; the text is not refreshed afterwards.
 */
using BravoNor.Progression;
using strange.extensions.mediation.impl;

namespace BravoNor.LandingScreen
{
    public class AlmanacCounterViewMediator : Mediator
    {
        [Inject]
        public AlmanacCounterView View { private get; set; }

        [Inject]
        public ProgressionUtility ProgressionUtility { private get; set; }

        public override void OnRegister()
        {
            base.OnRegister();

            View.SetCounterValue(ProgressionUtility.GetAlmanacUnlockCount());
        }
    }
}
