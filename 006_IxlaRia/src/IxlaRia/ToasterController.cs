/*
 * Shows chat toasts one at a time. A request is dropped if the player is already chatting with the
 * sender. Otherwise it loads a toaster view when none is on screen, or queues the event and friend
 * when one is. When the visible toaster closes, the reference is cleared and the oldest queued
 * item is shown with the queued dismissal time instead of the regular one.
 */
using System.Collections.Generic;
using Carrot;

namespace IxlaRia
{
    public class ToasterController
    {
        /// <summary>
        /// Non-null while a toast is on screen. This is what decides between showing a toast now
        /// and queueing it.
        /// </summary>
        private ToasterView ToasterView;
        private Queue<ToasterQueueItem> ToasterQueue = new Queue<ToasterQueueItem>();

        public ToasterController()
        {
        }

        [Inject]
        public IScreenLoader ScreenLoader { get; set; }
        [Inject]
        public PlayerChatController PlayerChatController { get; set; }

        public void ShowToasterView(ChatEventRecord chatEventRecord, FriendRecord friendRecord, bool isQueuedItem = false)
        {
            if (PlayerChatController.IsInChatWith(chatEventRecord.PersonaId))
            {
                return;
            }
            
            if (ToasterView == null)
            {
                ToasterView = ScreenLoader.LoadView<ToasterView>(GlobalValues.TOASTERVIEW_PREFAB, null);

                if (isQueuedItem)
                {
                    ToasterView.AutoDismissQueued();
                }
                else
                {
                    ToasterView.AutoDismissRegular();
                }

                ToasterView.SetChatInvite(chatEventRecord, friendRecord);
                // AddOnce ties the close callback to this one view, so each toaster reports its
                // close a single time and lets the next queued item show.
                ToasterView.OnViewClosedSignal.AddOnce(OnToasterViewDone);
            }
            else
            {
                // Queued items keep their arrival order, and new requests keep queueing as long as
                // ToasterView is non-null.
                ToasterQueue.Enqueue(new ToasterQueueItem(chatEventRecord, friendRecord));
            }
        }

        public void OnToasterViewDone()
        {
            // The reference must be cleared before dequeuing; otherwise the ShowToasterView call
            // below would queue the item again instead of showing it.
            ToasterView = null;

            if (ToasterQueue.Count > 0)
            {
                ToasterQueueItem queueItem = ToasterQueue.Dequeue();

                ShowToasterView(queueItem.ChatEventRecord, queueItem.FriendRecord, isQueuedItem: true);
            }
        }

        private struct ToasterQueueItem
        {
            public ChatEventRecord ChatEventRecord;
            public FriendRecord FriendRecord;

            public ToasterQueueItem(ChatEventRecord chatEventRecord, FriendRecord friendRecord)
            {
                ChatEventRecord = chatEventRecord;
                FriendRecord = friendRecord;
            }
        }
    }
}
