/*
 * Error dialog view driven by its Animator. Start fires the enter trigger and Hide fires the exit
 * trigger. When the animator leaves the exit state, the listener callback dispatches
 * OnHiddenSignal. Button taps are only forwarded, leaving the choice to hide to the mediator.
 */
using strange.extensions.injector.api;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;

namespace BravoNor.Common
{
    public class GenericErrorMessageBoxView : View
    {
        public TextMeshProUGUI LabelText;
        public TextMeshProUGUI ButtonText;
        public AutomationFindable AutomationFindable;

        public Signal OnButtonTappedSignal = new Signal();
        public Signal OnHiddenSignal = new Signal();

        [HideInInspector]
        public GenericErrorMessageBoxParameters Parameters;

        private Animator Animator;
        private StateMachineBehaviourListener AnimatorListener;

        public GenericErrorMessageBoxView() : base()
        {
        }

        protected override void Awake()
        {
            base.Awake();

            Animator = GetComponent<Animator>();
            AnimatorListener = GetComponent<StateMachineBehaviourListener>();

            // Registered in Awake so the exit callback is in place before Start plays the intro.
            // This needs an Animator and a StateMachineBehaviourListener on the same object.
            AnimatorListener.RegisterExitAction(global::AnimatorStates.ExitState.Id, HandleOutroComplete);
        }

        protected override void Start()
        {
            base.Start();

            Animator.SetTrigger(global::AnimatorParameters.EnterTrigger.Id);
        }

        /// <summary>
        /// Hiding isn't immediate: OnHiddenSignal fires only after the exit state is left.
        /// </summary>
        public void Hide()
        {
            Animator.SetTrigger(global::AnimatorParameters.ExitTrigger.Id);
        }

        private void HandleOutroComplete(object sender, StateMachineBehaviourListener.AnimatorEventArgs animatorEventArgs)
        {
            OnHiddenSignal.Dispatch();
        }

        public void OnButtonTapped()
        {
            OnButtonTappedSignal.Dispatch();
        }
    }
}
