/*
 * Mediator that links the featured SKU screen's collapse signal to ScreenLoader.PopScreen. It
 * subscribes in OnRegister and unsubscribes in OnRemove, so a removed mediator no longer pops
 * screens.
 */
using BravoNor.Common;
using strange.extensions.mediation.impl;

namespace BravoNor.Quests
{
    public class QuestFeaturedSkuScreenViewMediator : Mediator
    {
        [Inject]
        public QuestFeaturedSkuScreenView View { private get; set; }
        [Inject]
        public ScreenLoader ScreenLoader {private get; set;}

        public override void OnRegister()
        {
            base.OnRegister ();
            View.OnCollapseButtonPressedSignal.AddListener(OnCollapse);
        }

        public override void OnRemove()
        {
            // Unsubscribing here stops a later dispatch from reaching a mediator that has already
            // been removed.
            View.OnCollapseButtonPressedSignal.RemoveListener(OnCollapse);
            base.OnRemove ();
        }

        private void OnCollapse()
        {
            ScreenLoader.PopScreen ();
        }
    }
}
