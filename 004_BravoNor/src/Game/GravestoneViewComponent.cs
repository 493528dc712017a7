/*
 * Gravestone view that plays its enter animation on Show and raises a reveal signal at most once
 * per Show. Awake caches the Animator and StateMachineBehaviourListener on the same GameObject, so
 * Show and Hide need both components there. Show arms the reveal by resetting the flag and
 * registering an exit action for the animator's exit state. When that state exits, the action
 * calls StartReveal. A caller may also call StartReveal directly, and whichever call comes first
 * dispatches StartRevealSignal.
 */
using BravoNor.Common;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.EventSystems;

namespace BravoNor.Game
{
    public class GravestoneViewComponent : strange.extensions.mediation.impl.View, GravestoneView, ViewObject
    {
        readonly Signal StartRevealSignal = new Signal();

        private Animator Animator;
        private StateMachineBehaviourListener StateMachineBehaviourListener;
        /// <summary>
        /// Stays true after the first reveal until the next Show, which is what keeps
        /// StartRevealSignal from firing twice per showing.
        /// </summary>
        bool FiredReveal;

        protected override void Awake()
        {
            base.Awake();
            Animator = GetComponent<Animator>();
            StateMachineBehaviourListener = GetComponent<StateMachineBehaviourListener>();
        }

        public void Show()
        {
            // Reset before triggering the animation, so a gravestone shown again can reveal again.
            FiredReveal = false;
            Animator.SetTrigger(AnimatorParameters.EnterTrigger.Id);
            StateMachineBehaviourListener.RegisterExitAction(AnimatorStates.ExitState.Id, HandleExitStateThatShouldReveal);
        }

        public void Hide()
        {
            Animator.SetTrigger(AnimatorParameters.HiddenTrigger.Id);
        }

        private void HandleExitStateThatShouldReveal(object sender, StateMachineBehaviourListener.AnimatorEventArgs e)
        {
            StartReveal();
        }

        public void StartReveal()
        {
            // With the flag, a direct StartReveal followed by the animator's exit callback
            // dispatches only once.
            if(!FiredReveal)
            {
                StartRevealSignal.Dispatch();
                FiredReveal = true;
            }
        }

        public Signal GetStartRevealSignal()
        {
            return StartRevealSignal;
        }

        public GameObject GetGameObject()
        {
            return this.gameObject;
        }
        /// <summary>
        /// Always reports no overlap, whatever point is passed.
        /// </summary>
        public bool Overlaps(Vector2 point)
        {
            return false;
        }
    }
}
