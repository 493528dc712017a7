/*
 * Handles chat records and declares the chat signals. A received record is appended to the chat
 * log, and when its PersonaId matches a known friend a toaster is shown for it. A sent record is
 * only appended. Both commands look up their databases by name in the CarrotDataCore singleton and
 * do nothing when that singleton does not exist.
 */
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace IxlaRia
{
    internal class ChatEventRecordRecievedCommand : Command
    {
        public ChatEventRecordRecievedCommand() : base()
        {
        }

        [Inject]
        public ChatEventRecord Message
        {
            get;
            set;
        }

        [Inject]
        public ShowToasterViewSignal ShowToasterViewSignal
        {
            get;
            set;
        }

        public override void Execute()
        {
			// Checking Exists first keeps the command from touching Instance when the data core is
			// absent.
			if (SingletonMonoBehaviour<CarrotDataCore>.Exists)
            {
				ChatLogDatabase chatDatabase = SingletonMonoBehaviour<CarrotDataCore>.Instance.Find<ChatLogDatabase>("Chat");
                FriendsDatabase friendsDatabase = SingletonMonoBehaviour<CarrotDataCore>.Instance.Find<FriendsDatabase>("Friends");

                // The bool test skips logging when Find yields no chat database, while the friend
                // lookup below still runs.
                if (chatDatabase)
                    chatDatabase.AddChatLogRecord(Message);

                if (friendsDatabase)
                {
                    // Messages from personas without a friend record are still logged but raise no
                    // toaster.
                    FriendRecord friend = friendsDatabase.GetRecordForPersonaId(Message.PersonaId);
                    if (friend != null)
                    {
                        ShowToasterViewSignal.Dispatch(Message, friend);
                    }
                }
            }
        }
    }

    public class ChatMessageSentCommand : Command
    {
        public ChatMessageSentCommand() : base()
        {
        }

        [Inject]
        public ChatEventRecord Message
        {
            get;
            set;
        }

        public override void Execute()
        {
			if (SingletonMonoBehaviour<CarrotDataCore>.Exists)
            {
                ChatLogDatabase chatDatabase = SingletonMonoBehaviour<CarrotDataCore>.Instance.Find<ChatLogDatabase>("Chat");

                if (chatDatabase)
                    chatDatabase.AddChatLogRecord(Message);
            }
        }
    }

    public class OnChatMessageReceivedSignal : Signal<ChatEventRecord>
    {
        public OnChatMessageReceivedSignal() : base() { }
    }

    public class OnSentDirectChatMessageSignal : Signal<ChatEventRecord>
    {
        public OnSentDirectChatMessageSignal() : base() 
        {
        }
    }

    /// <summary>
    /// Carries the whole ChatLog whose unread count changed, not just the number.
    /// </summary>
    public class OnChatUnreadMessageCountChangedSignal : Signal<ChatLog>
    {
        public OnChatUnreadMessageCountChangedSignal() : base() { }
    }
}
