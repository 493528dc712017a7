/*
 * Connects the AI progress and show-indicator signals to the injected view: progress values go to
 * SetFillPercentage and visibility flags go to SetVisibility. Listeners are added on register and
 * removed on removal.
 */
using strange.extensions.mediation.impl;

namespace BravoNor.Game
{
    public class AiProgressIndicatorViewMediator : Mediator
    {
        [Inject]
        public AiProgressIndicatorView View { private get; set; }

        [Inject]
        public AiProgressUpdatedSignal AiProgressUpdatedSignal { private get; set; }

        [Inject]
        public ShowAiProgressIndicatorSignal ShowAiProgressIndicatorSignal { private get; set; }

        public override void OnRegister()
        {
            AiProgressUpdatedSignal.AddListener(HandleProgressUpdated);
            ShowAiProgressIndicatorSignal.AddListener(HandleSetProgressVisible);
        }

        /// <summary>
        /// Removes exactly the listeners added in OnRegister, so the signals keep no handler for a
        /// removed view.
        /// </summary>
        public override void OnRemove()
        {
            AiProgressUpdatedSignal.RemoveListener(HandleProgressUpdated);
            ShowAiProgressIndicatorSignal.RemoveListener(HandleSetProgressVisible);
        }

        private void HandleProgressUpdated(float newProgress)
        {
            View.SetFillPercentage(newProgress);
        }

        private void HandleSetProgressVisible(bool visible)
        {
            View.SetVisibility(visible);
        }
    }
}
