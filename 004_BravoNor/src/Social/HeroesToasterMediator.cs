/*
 * Chat toast mediator that plays the chat toast sound each time it registers. Once
 * DisableChatIconSignal fires, it ignores close-button clicks for the rest of its lifetime.
 * DisableChatIconSignal is declared here as a parameterless signal.
 */
using IxlaRia;
using BravoNor.Game;
using strange.extensions.signal.impl;

namespace BravoNor.Social
{
    public class DisableChatIconSignal : Signal{}
    
    public class HeroesToasterMediator : ToastViewMediator
    {
        /// <summary>
        /// Event name sent through GenericSoundSignal on every registration.
        /// </summary>
        private const string CHAT_SHOWN_SOUND_SIGNAL = "Play_ChatToast_Shown";
        
        /// <summary>
        /// Since the internal view's icon is disabled and hidden, we want to prevent the closing of the chat
        /// </summary>
        private bool DisabledChatIcon;

        
        [Inject]
        public DisableChatIconSignal DisableChatIconSignal { private get; set; }

        [Inject]
        public GenericSoundSignal GenericSoundSignal { private get; set; }
        
        public override void OnRegister()
        {
            base.OnRegister();
            DisableChatIconSignal.AddListener(OnChatIconDisabledCallback);
            GenericSoundSignal.Dispatch(GenericSoundData.GetInstance(CHAT_SHOWN_SOUND_SIGNAL));
        }

        public override void OnRemove()
        {
            base.OnRemove();
            DisableChatIconSignal.RemoveListener(OnChatIconDisabledCallback);
        }
        
        private void OnChatIconDisabledCallback()
        {
            // Nothing here resets the flag, so once set the close button stays inert until this
            // mediator is removed.
            this.DisabledChatIcon = true;
        }

        protected override void OnCloseButtonClicked()
        {
            // Returning early skips the base close handling entirely.
            if (DisabledChatIcon)
            {
                return;
            }
            
            base.OnCloseButtonClicked();
        }
    }
}
