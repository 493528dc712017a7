using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.Social
{
    /// <summary>
    /// The chat icon of the HUD; taps are dropped while interaction is disabled.
    /// </summary>
    public class ChatHudIconView : View
    {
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

        public void SetInteractionDisabled(bool disable)
        {
            InteractionDisabled = disable;
        }
    }
}
