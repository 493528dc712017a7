/*
 * Shows and hides the waiting-on-mulligans message. Show builds a message view from the factory
 * with signal-based dismissal, a narrator and a fixed position, then shows it. Hide asks the view
 * to hide and destroys its game object once the view's complete signal fires.
 */
using BravoNor.Core.Data;

namespace BravoNor.Game
{
    public class WaitingOnMulligansViewController
    {
        private const string MESSAGE_TEXT_KEY = "WAITING_ON_MULLIGANS";
        private const float MESSAGE_POSITION_Y = 1.5f;

        /// <summary>
        /// Guards Show and Hide so repeated calls do nothing, and Hide runs only after Show has
        /// created MessageView.
        /// </summary>
        private bool IsShowing;

        private FTUEMessageView MessageView;

        [Inject]
        public FTUEMessageViewFactory ViewFactory { private get; set; }

        [Inject]
        public ObjectLifecycleManager DestroyerOfObjects { private get; set; }

        public void Show()
        {
            if (!IsShowing)
            {
                IsShowing = true;

                ShowMessageView();
            }
        }

        public void Hide()
        {
            if (IsShowing)
            {
                IsShowing = false;

                HideMessageView();
            }
        }

        private void HideMessageView()
        {
            // The listener is attached before Hide is called so the completion signal is caught;
            // the handler removes itself before destroying the object.
            MessageView.GetCompleteSignal().AddListener(HandleMessageViewHidden);
            MessageView.Hide();
        }

        private void ShowMessageView()
        {
            var dismissConfig = new GameEventDismissConfig
            {
                Type = GameEventDismissType.DismissSignal
            };

            MessageView = ViewFactory.CreateView(MessageViewType.Right, MESSAGE_TEXT_KEY, dismissConfig);
            MessageView.SetNarrator(MessageNarrator.NinjaTurtle);
            MessageView.SetPosition(0, MESSAGE_POSITION_Y);
            MessageView.Show(2f);
        }

        private void HandleMessageViewHidden()
        {
            MessageView.GetCompleteSignal().RemoveListener(HandleMessageViewHidden);
            DestroyerOfObjects.Destroy(MessageView.GetGameObject());
        }
    }
}
