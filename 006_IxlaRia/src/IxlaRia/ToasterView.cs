/*
 * Toast screen that displays a friend's chat message and closes itself after a delay. The
 * controller picks the delay by calling one of the two AutoDismiss methods. Each one sets the wait
 * and starts a coroutine that calls Close once the time has passed.
 */
using System.Collections;
using Carrot;
using UnityEngine;
using UnityEngine.UI;

namespace IxlaRia
{
    public class ToasterView : ScreenView
    {
        public ToasterView()
        {
        }

        [SerializeField] 
        public Text PlayerChatInviteText;

        [SerializeField] 
        public float SecondsOnScreen = 3.5f;
        [SerializeField] 
        public float SecondsOnScreenWhileInQueue = 2.5f;
        [SerializeField] 
        public int MaxChatMessageLength = 30;
        
        /// <summary>
        /// Kept so the mediator can check press-to-chat and start a chat with this friend.
        /// </summary>
        public ChatEventRecord InChatEventRecord;
        public FriendRecord InFriendRecord;
        
        private float TimeToDismiss;

        public void AutoDismissQueued()
        {
            TimeToDismiss = SecondsOnScreenWhileInQueue;
            StartCoroutine(WaitAndRetractToaster());
        }

        public void AutoDismissRegular()
        {
            TimeToDismiss = SecondsOnScreen;
            StartCoroutine(WaitAndRetractToaster());
        }

        public void SetChatInvite(ChatEventRecord chatEventRecord, FriendRecord friendRecord)
        {
            InChatEventRecord = chatEventRecord;
            InFriendRecord = friendRecord;

            // The text is "name:message", cut to MaxChatMessageLength characters plus an ellipsis.
            // With the default of 30, a 36-character string keeps its first 30 characters and gets
            // "..." added.
            string message = string.Format("{0}:{1}", friendRecord.DisplayName, chatEventRecord.Message);

            if (message.Length > MaxChatMessageLength)
            {
                message = string.Format("{0}...", message.Substring(0, MaxChatMessageLength));
            }

            PlayerChatInviteText.text = message;
        }
        
        protected IEnumerator WaitAndRetractToaster()
        {
            // The wait uses the TimeToDismiss value set just before the coroutine started.
            yield return new WaitForSeconds(TimeToDismiss);
            
            Close(); 
        }
    }
}
