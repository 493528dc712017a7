/*
 * Declares the signal that carries a chat event and a friend record, the command that shows a
 * toast for them, and the mediator for the toast screen. The command asks the toaster controller
 * for a toast only when the user's presence allows chat toasts. Pressing the toast closes it and
 * starts a chat with the friend, but only if the chat event allows press-to-chat. Otherwise the
 * press does nothing at all.
 */
using IxlaRia;
using strange.extensions.mediation.impl;

namespace IxlaRia
{
    public class ShowToasterViewSignal : strange.extensions.signal.impl.Signal<ChatEventRecord, FriendRecord> { }

    public class ShowToasterViewCommand : strange.extensions.command.impl.Command
    {
        public ShowToasterViewCommand()
        {
        }

        [Inject]
        public ShowToasterViewSignal ShowToasterViewSignal { get; set; }
        [Inject]
        public ChatEventRecord ChatEventRecord { get; set; }
        [Inject]
        public FriendRecord FriendRecord { get; set; }
        [Inject]
        public ToasterController ToasterController { get; set; }
        [Inject]
        public IxlaRiaUser IxlaRiaUser { get; set; }

        public override void Execute()
        {
            if (IxlaRiaUser.PlayerPresence.CanChatToast)
            { 
                ToasterController.ShowToasterView(ChatEventRecord, FriendRecord);
            }
        }
    }

    public class ToastViewMediator : ScreenMediator
    {
        public ToastViewMediator()
        {
        }

        [Inject]
        public ToasterView View { get; set; }
        [Inject]
        public ChatWithFriendSignal ChatWithFriendSignal { get; set; }
        [Inject]
        public ToasterController ToasterController { get; set; }

        protected override void OnCloseButtonClicked()
        {
            if (View.InChatEventRecord.AllowToastPressToChat())
            {
                // The view closes before the chat signal goes out, so the friend record is read
                // from the view just after Close is requested.
                base.OnCloseButtonClicked();
                ChatWithFriendSignal.Dispatch(View.InFriendRecord);
            }
        }
    }
}
