/*
 * Animator-driven CrazyDave view that turns animator state exits and input into its own signals,
 * and turns show, message and hide calls into animator triggers. Awake takes the InputNotifier and
 * StateMachineBehaviourListener from its own GameObject. Leaving the enter state then raises
 * IntroCompleteSignal, and leaving the exit state raises OutroCompleteSignal.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using TMPro;
using BravoNor.Application;

namespace BravoNor.Common
{
    /// <summary>
    /// RequireComponent makes Unity add these components, so the GetComponent calls in Awake find
    /// them.
    /// </summary>
    [RequireComponent(typeof(Animator))]
    [RequireComponent(typeof(StateMachineBehaviourListener))]
    [RequireComponent(typeof(InputNotifier))]
    public class CrazyDaveView : strange.extensions.mediation.impl.View
    {
        public const string PREFAB_PATH = "Prefabs/FTUE/CrazyDave";

        public Signal IntroCompleteSignal = new Signal();
        public Signal OutroCompleteSignal = new Signal();
        public Signal InputReceivedSignal = new Signal();

        public TextMeshProUGUI SpeechBubbleText;
        /// <summary>
        /// Read by the mediator. When true, a hide signal alone does not hide the view; a scrim
        /// hole click is needed.
        /// </summary>
        public bool WaitForCutoutClicked;
        
        private Animator Animator;
        private StateMachineBehaviourListener AnimatorListener;
        private InputNotifier InputNotifier;

        private static readonly AnimationParameter ShowSpeechBubbleTrigger = "ShowSpeechBubbleTrigger";
        private static readonly AnimationParameter HideScrimTrigger = "HideScrimTrigger";
        
        protected override void Awake()
        {
            base.Awake();
            
            InputNotifier = GetComponent<InputNotifier>();
            // Input start events go straight to InputReceivedSignal; this view applies no
            // filtering or delay.
            InputNotifier.AddInputStartHandler(InputReceivedSignal.Dispatch);
            
            Animator = GetComponent<Animator>();
            AnimatorListener = GetComponent<StateMachineBehaviourListener>();
            // These exit actions are the only sources of the intro and outro signals, which the
            // message runner depends on to advance and finish.
            AnimatorListener.RegisterExitAction( AnimatorStates.EnterState.Id, HandleIntroComplete );
            AnimatorListener.RegisterExitAction( AnimatorStates.ExitState.Id, HandleOuttroComplete );
        }

        private void HandleOuttroComplete(object sender, StateMachineBehaviourListener.AnimatorEventArgs e)
        {
            OutroCompleteSignal.Dispatch();
        }

        private void HandleIntroComplete( object sender, StateMachineBehaviourListener.AnimatorEventArgs animatorEventArgs)
        {
            IntroCompleteSignal.Dispatch();
        }

        public void ShowMessage(string text)
        {
            // The text is set before the trigger fires, so the speech bubble animation plays with
            // the new message.
            SpeechBubbleText.text = text;
            Animator.SetTrigger( ShowSpeechBubbleTrigger.Id );
        }

        public void Show()
        {
            Animator.SetTrigger( AnimatorParameters.EnterTrigger.Id );
        }

        public void Hide()
        {
            // Both triggers are set in the same call, so the exit and the scrim hide are requested
            // together.
            Animator.SetTrigger( AnimatorParameters.ExitTrigger.Id );
            Animator.SetTrigger(HideScrimTrigger.Id);
        }
    }
}
