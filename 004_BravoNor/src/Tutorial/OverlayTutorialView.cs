using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Store;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Tutorial
{
    /// <summary>
    /// Overlay tutorial prefab: holds the scripted Crazy Dave messages and the animator that plays one
    /// step per message. The loadable screen fills in the screen to return to and the dismissal signal.
    /// </summary>
    [RequireComponent(typeof(MessageList))]
    public class OverlayTutorialView : View
    {
        public Animator TutorialAnimator;

        /// <summary>
        /// Animator trigger names, one per message: entry i plays when message i shows. An empty
        /// entry, or a message past the end of the list, plays nothing.
        /// </summary>
        public List<string> MessageAnimationTriggers = new List<string>();

        [HideInInspector]
        public string BaseScreenName;

        [HideInInspector]
        public Signal TutorialDismissedSignal;

        private MessageList MessageList;

        protected override void Awake()
        {
            MessageList = GetComponent<MessageList>();
            base.Awake();
        }

        public MessageList GetMessageList()
        {
            return MessageList;
        }

        public void TriggerAnimations(int messageIndex)
        {
            if (messageIndex < 0 || messageIndex >= MessageAnimationTriggers.Count)
            {
                return;
            }
            string trigger = MessageAnimationTriggers[messageIndex];
            if (!string.IsNullOrEmpty(trigger))
            {
                TutorialAnimator.SetTrigger(trigger);
            }
        }
    }
}
