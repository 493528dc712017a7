/*
 * Connects the target tooltip hint view to two signals: activation shows targeting for the given
 * source card id, and deactivation hides the tooltip. Both subscriptions are made in OnRegister,
 * after base registration.
 */
using strange.extensions.mediation.impl;

namespace BravoNor.Game
{
    public class TargetToolTipHintViewMediator : Mediator
    {
        [Inject]
        public TargetToolTipHintViewComponent View { private get; set; }

        [Inject]
        public ActivateTargetToolTipHintSignal ActivateTargetToolTipHintSignal { private get; set; }

        [Inject]
        public DeactivateTargetToolTipHintSignal DeactivateTargetToolTipHintSignal { private get; set; }

        public override void OnRegister()
        {
            base.OnRegister();

            ActivateTargetToolTipHintSignal.AddListener(ShowToolTip);
            DeactivateTargetToolTipHintSignal.AddListener(HideToolTip);
        }

        private void ShowToolTip(int sourceCardId)
        {
            View.ToolTip.ShowTargeting(sourceCardId);
        }

        private void HideToolTip()
        {
            View.ToolTip.Hide();
        }
    }
}
