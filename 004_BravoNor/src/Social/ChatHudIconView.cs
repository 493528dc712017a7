using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;

namespace BravoNor.Social
{
    /// <summary>
    /// The chat icon of the HUD: a tap opens the friends and chat list; the counter shows the
    /// unread chat messages.
    /// </summary>
    public class ChatHudIconView : View
    {
        public TextMeshProUGUI UnreadCountText;

        public readonly Signal OnButtonTappedSignal = new Signal();

        private bool InteractionDisabled = false;

        public void OnButtonTapped()
        {
            if (InteractionDisabled)
            {
                return;
            }

            OnButtonTappedSignal.Dispatch();
        }

        public void SetUnreadCount(int count)
        {
            if (UnreadCountText != null)
            {
                UnreadCountText.text = count > 0 ? count.ToString() : string.Empty;
            }
        }

        public void SetInteractionDisabled(bool disable)
        {
            InteractionDisabled = disable;
        }
    }
}
