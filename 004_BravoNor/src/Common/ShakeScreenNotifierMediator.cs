/*
 * While the mediator is registered, it forwards each shake request from the view's own signal to
 * the injected application-wide ShakeScreenSignal.
 */
using BravoNor.Application;
using strange.extensions.mediation.impl;

namespace BravoNor.Common
{
    public class ShakeScreenNotifierMediator : Mediator
    {
        [Inject]
        public ShakeScreenNotifier View { private get; set; }
        
        [Inject]
        public ShakeScreenSignal ShakeScreenSignal { private get; set; }

        //------------------
        public override void OnRegister()
        {
            base.OnRegister();
            View.ShakeScreenSignal.AddListener( ShakeScreenSignal.Dispatch );
        }

        //------------------
        public override void OnRemove()
        {
            base.OnRemove();
            // The same method group that was added is removed, so forwarding stops once the view
            // is torn down.
            View.ShakeScreenSignal.RemoveListener( ShakeScreenSignal.Dispatch );
        }
    }
}
