/*
 * View for the landing-screen store tutorial that exposes the MessageList on its own game object
 * for the mediator to run.
 */
using BravoNor.Common;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.Store
{
    [RequireComponent(typeof(MessageList))]
    public class LandingScreenStoreTutorialView : View
    {
        public const string PREFAB_PATH = "Prefabs/FTUE/LandingScreenStoreTutorial";
        public const string CRAZY_DAVE_PREFAB_PATH = "Prefabs/FTUE/CrazyDaveLandingScreenStoreTutorial";    
    
        private MessageList MessageList;
    
        protected override void Awake()
        {
            // Cached before base.Awake so the list is available once the mediator registers.
            MessageList = GetComponent<MessageList>();
            base.Awake();
        }
    
        public MessageList GetMessageList()
        {
            return MessageList;
        }
    }
}
