using System.Collections;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Common
{
    /// <summary>
    /// Transition run by Animator triggers; completion signals come from state exits reported by
    /// the StateMachineBehaviourListener.
    /// </summary>
    public class AnimatedScreenTransitionView : MonoBehaviour, ScreenTransitionView
    {
        private Animator Animator;
        private StateMachineBehaviourListener AnimatorListener;

        public readonly Signal OnIntroCompleteSignal = new Signal();
        public readonly Signal OnOutroCompleteSignal = new Signal();

        /// <summary>
        /// Requires an Animator and a StateMachineBehaviourListener on the same GameObject;
        /// GetComponent returns null otherwise and these lines throw.
        /// </summary>
        public void Awake()
        {
            Animator = GetComponent<Animator>();

            // Stop the animation playing, we'll turn it on later.
            Animator.Update(1);

            AnimatorListener = GetComponent<StateMachineBehaviourListener>();
            AnimatorListener.RegisterExitAction(AnimatorStates.EnterState.Id, HandleIntroComplete);
            AnimatorListener.RegisterExitAction(AnimatorStates.ExitState.Id, HandleOutroComplete);
        }

        private void HandleOutroComplete(object sender, StateMachineBehaviourListener.AnimatorEventArgs animatorEventArgs)
        {
            // The animator might raise any number of state machine events in the same frame before it sets the state to active again.
            // Therefore, we need to wait until the next update to dispatch this signal, otherwise we'll cause the screen to flip back
            // and forth with the animation, since it will consider the intro animation complete immediately after it starts.
            StartCoroutine(WaitAndDispatchSignal(OnOutroCompleteSignal));
        }

        private void HandleIntroComplete(object sender, StateMachineBehaviourListener.AnimatorEventArgs animatorEventArgs)
        {
            // The animator might raise any number of state machine events in the same frame before its initial state is entered.
            // Therefore, we need to wait until the next update to dispatch this signal, otherwise we'll think the animation is 
            // finished right away.
            StartCoroutine(WaitAndDispatchSignal(OnIntroCompleteSignal));
        }

        /// <summary>
        /// Yielding null puts off the dispatch by one frame.
        /// </summary>
        private IEnumerator WaitAndDispatchSignal(Signal signal)
        {
            yield return null;
            signal.Dispatch();
        }

        public void PlayIntro()
        {
            Animator.SetTrigger(AnimatorParameters.EnterTrigger.Id);
        }

        public void PlayOutro()
        {
            Animator.SetTrigger(AnimatorParameters.ExitTrigger.Id);
        }

        public Signal GetIntroCompleteSignal()
        {
            return OnIntroCompleteSignal;
        }

        public Signal GetOutroCompleteSignal()
        {
            return OnOutroCompleteSignal;
        }

        /// <summary>
        /// Returns true, telling callers to unload unused resources after this transition.
        /// </summary>
        public bool ShouldUnloadUnusedResources()
        {
            return true;
        }
    }
}
