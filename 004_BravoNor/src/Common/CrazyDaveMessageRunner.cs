/*
 * Plays a list of localized CrazyDave messages through shared signals. Start stores the list,
 * listens for intro and outro completion and asks the view to show. Once the intro ends, taps
 * advance the messages, but only after the list's TapDelay has passed since the last message was
 * shown. When no messages remain, the view is told to hide, and completion of the outro clears the
 * list and fires CompleteSignal.
 */
using BravoNor.Store;
using BravoNor.Utilities;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Common
{
    public class CrazyDaveMessageRunner
    {
        [Inject] public LocalizationMapper LocalizationMapper { private get; set; }
        [Inject] public TimeProvider TimeProvider { private get; set; }

        [Inject] public CrazyDaveIntroCompleteSignal CrazyDaveIntroCompleteSignal { private get; set; }
        [Inject] public CrazyDaveOutroCompleteSignal CrazyDaveOutroCompleteSignal { private get; set; }
        [Inject] public ShowCrazyDaveMessageSignal ShowCrazyDaveMessageSignal { private get; set; }
        [Inject] public ShowCrazyDaveSignal ShowCrazyDaveSignal { private get; set; }
        [Inject] public HideCrazyDaveSignal HideCrazyDaveSignal { private get; set; }
        [Inject] public CrazyDaveTappedSignal CrazyDaveTappedSignal { private get; set; }
        
        public readonly Signal CompleteSignal = new Signal();

        private MessageList Messages;
        /// <summary>
        /// Advanced only by GetNextMessageId; Start leaves it unchanged.
        /// </summary>
        private int NextMessageIndex;
        /// <summary>
        /// Time the current message appeared, taken from TimeProvider;
        /// EnoughTimePassedSinceLastMessage measures TapDelay from it.
        /// </summary>
        private float TimeLastMessageShown;

        public void Start(MessageList messages)
        {
            Messages = messages;   
            
            CrazyDaveIntroCompleteSignal.AddListener(HandleIntroComplete);
            CrazyDaveOutroCompleteSignal.AddListener(HandleOutroComplete);
            ShowCrazyDaveSignal.Dispatch();
        }

        private void HandleIntroComplete()
        {
            // Removing the intro listener makes it fire once per Start, and taps are accepted only
            // from this point on.
            CrazyDaveIntroCompleteSignal.RemoveListener(HandleIntroComplete);
            CrazyDaveTappedSignal.AddListener(HandleInputReceived);
            ShowNextMessage();
        }

        private void ShowNextMessage()
        {
            // A null or empty list goes straight to hiding, so the view shows and then immediately
            // leaves after its intro.
            if (HasMoreMessages())
            {
                string messageId = GetNextMessageId();
                string text = LocalizationMapper.TranslateString(messageId);
                TimeLastMessageShown = TimeProvider.GetUnscaledTime();
                ShowCrazyDaveMessageSignal.Dispatch(text);
            }
            else
            {
                HideView();
            }
        }

        private void HandleInputReceived()
        {
            float time = TimeProvider.GetUnscaledTime();
            bool enoughTimePassed = EnoughTimePassedSinceLastMessage(time);

            // Early taps are dropped, not queued. With TapDelay 1.5 and a message shown at 10.0, a
            // tap at 11.0 is ignored and a tap at 11.6 advances.
            if (enoughTimePassed)
            {
                ShowNextMessage();
            }
        }

        private void HideView()
        {
            // Stops taps from calling ShowNextMessage while the outro plays.
            CrazyDaveTappedSignal.RemoveListener(HandleInputReceived);
            HideCrazyDaveSignal.Dispatch();
        }

        private void HandleOutroComplete()
        {
            CrazyDaveOutroCompleteSignal.RemoveListener(HandleOutroComplete);
            CrazyDaveTappedSignal.RemoveListener(HandleInputReceived);

            // Clearing the list makes HasMoreMessages false from now on.
            Messages = null;
            CompleteSignal.Dispatch();
        }

        public bool HasMoreMessages()
        {
            return Messages != null && NextMessageIndex < Messages.MessageIds.Count;
        }

        public string GetNextMessageId()
        {
            // Post-increment returns the current id and then advances. Callers must check
            // HasMoreMessages first, or the index runs past the list.
            return Messages.MessageIds[NextMessageIndex++];
        }

        public bool EnoughTimePassedSinceLastMessage(float currentTime)
        {
            float timeSinceLastMessage = currentTime - TimeLastMessageShown;
            // Reads Messages.TapDelay, so this needs a non-null list; after the outro completes
            // the list is null.
            bool enoughTimePassed = timeSinceLastMessage >= Messages.TapDelay;

            return enoughTimePassed;
        }
    }
}
