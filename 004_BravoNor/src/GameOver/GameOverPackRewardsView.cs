/*
 * Plays an enter animation on start and an exit animation on request. It reports taps, and the end
 * of the exit, through its two signals so a mediator can react.
 */
using BravoNor.Common;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.GameOver
{
    public class GameOverPackRewardsView : View
    {
        public readonly Signal ContinueTappedSignal = new Signal();
        public readonly Signal CompleteSignal = new Signal();

        private Animator Animator;
        private StateMachineBehaviourListener AnimatorListener;

        protected override void Awake()
        {
            base.Awake();
            // Both components must be on the same GameObject. GetComponent returns null otherwise,
            // and registering the exit action would then throw.
            Animator = GetComponent<Animator>();
            AnimatorListener = GetComponent<StateMachineBehaviourListener>();

            AnimatorListener.RegisterExitAction(AnimatorStates.ExitState.Id, HandleOutroComplete);
        }

        protected override void Start()
        {
            base.Start();
            Animator.SetTrigger(AnimatorParameters.EnterTrigger.Id);
        }

        public void HandleContinueTapped()
        {
            ContinueTappedSignal.Dispatch();
        }

        public void PlayOuttro()
        {
            Animator.SetTrigger(AnimatorParameters.ExitTrigger.Id);
        }

        /// <summary>
        /// Runs when the animator leaves the exit state registered in Awake, signalling that the
        /// outro has finished.
        /// </summary>
        private void HandleOutroComplete(object sender, StateMachineBehaviourListener.AnimatorEventArgs animatorEventArgs)
        {
            CompleteSignal.Dispatch();
        }
    }
}
