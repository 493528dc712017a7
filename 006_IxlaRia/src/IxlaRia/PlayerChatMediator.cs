namespace IxlaRia
{
    /// <summary>
    /// Runs the chat screen: shows the friend's chat so far and each new line, marks the chat read
    /// while it is open, and sends what the player types.
    /// </summary>
    public class PlayerChatMediator : ScreenMediator
    {
        [Inject]
        public PlayerChatView View { get; set; }

        [Inject]
        public PlayerChatController PlayerChatController { get; set; }

        [Inject]
        public NimbleService_ChatService ChatService { get; set; }

        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

        /// <summary>
        /// The signal listened to now, or null when not listening, so StopListening can be called
        /// at any time.
        /// </summary>
        private ChatLogEventAddedSignal EventAddedSignal;

        public override void OnRegister()
        {
            base.OnRegister();
            View.OnFriendSetSignal.AddListener(OnFriendSet);
            View.OnSendButtonClickedSignal.AddListener(OnSendClicked);
            // The friend may be set before the mediator registers; its set signal has then already
            // fired, so the handler runs here instead.
            if (View.Friend != null)
            {
                OnFriendSet();
            }
        }

        public override void OnRemove()
        {
            View.OnFriendSetSignal.RemoveListener(OnFriendSet);
            View.OnSendButtonClickedSignal.RemoveListener(OnSendClicked);
            // Stop listening before closing, so no line arrives for a closed chat.
            StopListening();
            PlayerChatController.CloseChat();
            base.OnRemove();
        }

        private void OnFriendSet()
        {
            // Drop the previous friend's signal first, or its new lines would keep arriving on
            // this screen.
            StopListening();
            string personaId = View.Friend.PersonaId;
            PlayerChatController.OpenChat(personaId);

            ChatLogDatabase chatDatabase = IxlaRiaWrapper.GetChatDatabase();
            if (chatDatabase == null)
            {
                // Without a database the chat is opened but shows no history and gets no new
                // lines.
                return;
            }
            foreach (ChatEventRecord record in chatDatabase.GetChatLogForPersonaId(personaId).Log)
            {
                View.AddMessage(record);
            }
            // Lines already shown are marked read here; later ones are marked as each arrives
            // while the chat is open.
            chatDatabase.MarkAllRead(personaId);
            EventAddedSignal = chatDatabase.GetEventAddedSignal(personaId);
            EventAddedSignal.AddListener(OnChatEventAdded);
        }

        private void OnChatEventAdded(ChatEventRecord record)
        {
            View.AddMessage(record);
            IxlaRiaWrapper.GetChatDatabase().MarkAllRead(record.PersonaId);
        }

        private void OnSendClicked()
        {
            string text = View.TakeMessageText();
            if (!string.IsNullOrEmpty(text) && View.Friend != null)
            {
                ChatService.SendMessage(View.Friend.PersonaId, text);
            }
        }

        private void StopListening()
        {
            if (EventAddedSignal != null)
            {
                EventAddedSignal.RemoveListener(OnChatEventAdded);
                EventAddedSignal = null;
            }
        }
    }
}
