/*
 * Connects a ScreenView's close-button signal to Close, so a press plays the end animation.
 * OnRemove detaches the listener that OnRegister added.
 */
using strange.extensions.mediation.impl;

namespace IxlaRia
{
    public class ScreenMediator : Mediator
    {
        public ScreenView ScreenView { get; set; }

        public override void OnRegister()
        {
            // Fetched from the mediator's own GameObject; OnRemove relies on it being set here.
            ScreenView = GetComponent<ScreenView>();
            ScreenView.OnCloseButtonClickedSignal.AddListener(OnCloseButtonClicked);
        }

        protected virtual void OnCloseButtonClicked()
        {
            ScreenView.Close();
        }

        public override void OnRemove()
        {
            ScreenView.OnCloseButtonClickedSignal.RemoveListener(OnCloseButtonClicked);
        }
    }
}
