/*
 * Activates the hint view on register and shows it each time TriedToEndTurnSignal fires. The
 * listener is removed in OnRemove, so the signal no longer calls into this mediator.
 */
using strange.extensions.mediation.impl;

namespace BravoNor.Game
{
    public class DoneButtonTextHintViewMediator : Mediator
    {
        [Inject]
        public DoneButtonTextHintView TextHintView { private get; set; }

        [Inject]
        public TriedToEndTurnSignal TryHardSignal { private get; set; }

        public override void OnRegister()
        {
            TryHardSignal.AddListener(TriedToEndTurn);
            // Activation happens here, so the hint exists in the scene only while the mediator is
            // registered.
            TextHintView.gameObject.SetActive(true);
        }

        public override void OnRemove()
        {
            TryHardSignal.RemoveListener(TriedToEndTurn);
        }

        private void TriedToEndTurn()
        {
            TextHintView.Show();
        }
    }
}
