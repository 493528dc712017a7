/*
 * Keeps a HideWithHeroView in step with HideWithHeroSignal after giving it an initial state.
 */
using strange.extensions.mediation.impl;

namespace BravoNor.Game
{
    public class HideWithHeroViewMediator : Mediator
    {
        [Inject]
        public HideWithHeroSignal HideWithHeroSignal { private get; set; }

        [Inject]
        public HideWithHeroView View { private get; set; }

        [Inject]
        public CurrentNodeConfigGrabber CurrentNode { private get; set; }

        public override void OnRegister()
        {
            // The starting visibility comes from the current node's DelayHeroIntros setting,
            // applied before listening, so the view starts hidden when hero intros are delayed.
            View.SetHidden(CurrentNode.GrabCurrentConfig().DelayHeroIntros);
            HideWithHeroSignal.AddListener(HideSignalListener);
        }

        public override void OnRemove()
        {
            HideWithHeroSignal.RemoveListener(HideSignalListener);
        }

        private void HideSignalListener(bool hide)
        {
            View.SetHidden(hide);
        }
    }
}
