using System.Text;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// The chat with one friend: the lines said so far, a field to type in and a send button. Each
    /// line added tells whether it was incoming, outgoing or from the system.
    /// </summary>
    public class PlayerChatView : ScreenView
    {
        [SerializeField]
        public GameObject FriendNameText;
        [SerializeField]
        public GameObject ChatLogText;
        [SerializeField]
        public InputField MessageInput;
        [SerializeField]
        public Button SendButton;

        public FriendRecord Friend { get; private set; }

        public readonly Signal OnFriendSetSignal = new Signal();
        public readonly Signal OnSendButtonClickedSignal = new Signal();
        public readonly Signal OnIncomingMessageAddedSignal = new Signal();
        public readonly Signal OnOutgoingMessageAddedSignal = new Signal();
        public readonly Signal OnSystemMessageAddedSignal = new Signal();

        /// <summary>
        /// Every line added so far; the whole text is set again from it on each new line.
        /// </summary>
        private readonly StringBuilder Lines = new StringBuilder();

        protected override void Awake()
        {
            ViewUtils.BindSignalToButton(SendButton, OnSendButtonClickedSignal);
            base.Awake();
        }

        public void SetFriend(FriendRecord friend)
        {
            Friend = friend;
            // friend must not be null, because its name is read here.
            CarrotViewHandlerBase.SetTextDisplay(FriendNameText, friend.DisplayName);
            // Dispatched after Friend is set, so listeners read the new friend.
            OnFriendSetSignal.Dispatch();
        }

        public void AddMessage(ChatEventRecord record)
        {
            // Outgoing lines show ">" as the author, so "hi" sent by the player reads ">: hi".
            // Incoming lines show the friend's name, or the persona id while no friend is set.
            string author = record.IsOutgoing() ? ">" : (Friend != null ? Friend.DisplayName : record.PersonaId);
            Lines.Append(author).Append(": ").Append(record.Message).Append('\n');
            CarrotViewHandlerBase.SetTextDisplay(ChatLogText, Lines.ToString());

            // System lines are checked first, so exactly one of the three signals fires for each
            // line and a system line never counts as outgoing.
            if (record.IsSystemIncoming() || record.Type == ChatEventRecord.EventType.SystemOutgoing)
            {
                OnSystemMessageAddedSignal.Dispatch();
            }
            else if (record.IsOutgoing())
            {
                OnOutgoingMessageAddedSignal.Dispatch();
            }
            else
            {
                OnIncomingMessageAddedSignal.Dispatch();
            }
        }

        public string TakeMessageText()
        {
            if (MessageInput == null)
            {
                return string.Empty;
            }
            string text = MessageInput.text;
            // The field is cleared as it is read, so one message is sent once. With no field the
            // text is empty and nothing is sent.
            MessageInput.text = string.Empty;
            return text;
        }

        protected override void OnDestroy()
        {
            if (SendButton != null)
            {
                SendButton.onClick.RemoveAllListeners();
            }
            base.OnDestroy();
        }
    }
}
