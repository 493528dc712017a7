/*
 * Toggles the bubble GameObject's active state in response to the view's show and dismiss signals,
 * and applies VisibleByDefault once at registration.
 */
using strange.extensions.mediation.impl;

namespace BravoNor.LandingScreen
{
    public class DismissableTextBubbleViewMediator : Mediator
    {
        [Inject]
        public DismissableTextBubbleView View { private get; set; }

        public override void OnRegister()
        {
            base.OnRegister();
            View.DismissButtonClickedSignal.AddListener(HandleHideButton);
            View.ShowButtonClickedSignal.AddListener(HandleShowButton);
            // Listeners are attached first, and deactivating the GameObject leaves them in place,
            // so a later DoShow call can still reactivate the bubble.
            if (View.VisibleByDefault)
            {
                HandleShowButton();
            }
            else
            {
                HandleHideButton();
            }
        }

        public override void OnRemove()
        {
            base.OnRemove();
            // Detaching both listeners stops the view's signals from calling into a removed
            // mediator.
            View.DismissButtonClickedSignal.RemoveListener(HandleHideButton);
            View.ShowButtonClickedSignal.RemoveListener(HandleShowButton);
        }

        public void HandleHideButton()
        {
            View.gameObject.SetActive(false);
        }

        public void HandleShowButton()
        {
            View.gameObject.SetActive(true);
        }
    }
}
