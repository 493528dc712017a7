/*
 * Strange mediator that connects ShakeScreenSignal to the ScreenShaker view, so that while it is
 * registered each dispatched ShakeData is passed to ShakeScreen.
 */
namespace BravoNor.Common
{
    using BravoNor.Application;
    using strange.extensions.mediation.impl;

    public class ScreenShakerMediator : Mediator
    {
        [Inject]
        public ScreenShaker View { private get; set; }

        [Inject]
        public ShakeScreenSignal ShakeScreenSignal { private get; set; }

        public override void OnRegister()
        {
            base.OnRegister();
            this.ShakeScreenSignal.AddListener(this.HandleScreenShake);
        }

        public override void OnRemove()
        {
            base.OnRemove();
            // Removing the listener on removal stops dispatches from reaching a view that is going
            // away.
            this.ShakeScreenSignal.RemoveListener(this.HandleScreenShake);
        }

        private void HandleScreenShake(ShakeData data)
        {
            this.View.ShakeScreen(data);
        }
    }
}
