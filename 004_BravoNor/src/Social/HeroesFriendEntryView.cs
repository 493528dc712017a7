/*
 * Holds the references a friend entry needs and switches its chat icon between the active and
 * inactive sprites.
 */
using IxlaRia;
using BravoNor.PVP;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.Social
{
    public class HeroesFriendEntryView : View
    {
        public FriendEntryView IxlaRiaFriendEntryView;
        public PvpProfileInstantiatingView PlayerProfileView;

        [Header("Chat Icons")]
        public Image ChatIcon;
        public Sprite ActiveChatIcon;
        public Sprite InactiveChatIcon;

        public void SetActiveChat(bool isActive)
        {
            // overrideSprite changes the displayed sprite and leaves the Image's own sprite field
            // untouched.
            ChatIcon.overrideSprite = isActive ? ActiveChatIcon : InactiveChatIcon;
        }
    }
}
