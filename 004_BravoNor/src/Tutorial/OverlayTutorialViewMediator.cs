/*
 * Drives an overlay tutorial from start to end. On register it starts CrazyDaveMessageRunner with
 * the view's messages, listens for each shown message and for completion, announces the overlay
 * and plays the enter animation. Each message advances a counter that picks the next view
 * animation. Completion pops back to the base screen and fires the optional dismissal signal.
 */
using BravoNor.Common;
using strange.extensions.mediation.impl;

namespace BravoNor.Tutorial
{
    public class OverlayTutorialViewMediator : Mediator
    {
        /// <summary>
        /// Zero-based index of the next animation step; it is reset in StartTutorial and advanced
        /// once per message.
        /// </summary>
        private int MessageCounter;

        [Inject]
        public OverlayTutorialView View { private get; set; }

        [Inject]
        public CrazyDaveMessageRunner CrazyDaveMessageRunner { private get; set; }

        [Inject]
        public ShowCrazyDaveMessageSignal ShowCrazyDaveMessageSignal { private get; set; }

        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }
        
        [Inject]
        public TutorialOverlayedSignal TutorialOverlayedSignal { private get; set; }

        public override void OnRegister()
        {
            CrazyDaveMessageRunner.Start(View.GetMessageList());
            ShowCrazyDaveMessageSignal.AddListener(OnNewMessage);
            CrazyDaveMessageRunner.CompleteSignal.AddListener(OnComplete);
            StartTutorial();
        }
        
        public override void OnRemove()
        {
            ShowCrazyDaveMessageSignal.RemoveListener(OnNewMessage);
            CrazyDaveMessageRunner.CompleteSignal.RemoveListener(OnComplete);
        }

        private void StartTutorial()
        {
            TutorialOverlayedSignal.Dispatch();
            MessageCounter = 0;
            View.TutorialAnimator.SetTrigger(AnimatorParameters.EnterTrigger.Id);
        }

        private void OnComplete()
        {
            ScreenLoader.PopToScreen(View.BaseScreenName);
            // Null when the request carried no dismissal signal, as with tutorials started by
            // TutorialTriggerCommand.
            if (View.TutorialDismissedSignal != null)
            {
                View.TutorialDismissedSignal.Dispatch();
            }
        }

        private void OnNewMessage(string message)
        {
            // The message text is ignored and only arrival order matters, so the first message
            // plays step 0 and the second plays step 1.
            View.TriggerAnimations(MessageCounter);
            MessageCounter++;
        }
    }
}
