/*
 * Runs a floating-text effect that finishes only after a minimum wait and, when WaitForAnimation
 * is set, after the text's enter animation has exited. OnStarted fetches the animator and listener
 * from TextObject, subscribes to the enter state's exit, fires the enter trigger and schedules a
 * delayed call. Each callback sets one flag, and IsCompleted and CanYield both read the same
 * combined check.
 */
using BravoNor.Common;
using BravoNor.Game;
using BravoNor.Utilities;
using UnityEngine;

namespace Assets.Scripts.Game
{
    public class UpdateFloatingTextEffectAnimation : EffectAnimation
    {
        public GameObject TextObject;
        public bool WaitForAnimation;
        public float MinimumTimeToWait;
        private StateMachineBehaviourListener StateMachineListener;
        private Animator Animator;
        private bool IsComplete;
        private bool MinimumTimePassed;

        [Inject]
        public TweenFactory TweenFactory { private get; set; }

        public override bool IsCompleted()
        {
            return IsAnimationComplete();
        }

        public override bool CanYield()
        {
            return IsAnimationComplete();
        }

        private bool IsAnimationComplete()
        {
            // With WaitForAnimation false and MinimumTimeToWait 0.5, this turns true once the
            // delayed call fires after 0.5 seconds, whatever the animator does.
            return (IsComplete || !WaitForAnimation) && MinimumTimePassed;
        }
            
        protected override void OnStarted()
        {
            if (null == TextObject)
            {
                IsComplete = true;
                HandleMinimumAnimationTimePassed();
                return;
            }

            Animator = TextObject.GetComponent<Animator>();
            StateMachineListener = TextObject.GetComponent<StateMachineBehaviourListener>();

            // Without either component no exit can be observed, so both flags are set at once and
            // the effect completes immediately.
            if (Animator == null || StateMachineListener == null)
            {
                IsComplete = true;
                HandleMinimumAnimationTimePassed();
            }
            else
            {
                // The exit handler is registered before the trigger is set, so the state's exit is
                // already being listened for when the transition begins.
                StateMachineListener.RegisterExitAction(AnimatorStates.EnterState.Id, OnAnimationComplete);
                Animator.SetTrigger(AnimatorParameters.EnterTrigger.Id);

                TweenFactory.DelayedCall(MinimumTimeToWait, HandleMinimumAnimationTimePassed);
            }
        }

        private void OnAnimationComplete(object sender, StateMachineBehaviourListener.AnimatorEventArgs e)
        {
            StateMachineListener.UnRegisterExitAction(AnimatorStates.EnterState.Id, OnAnimationComplete);
            IsComplete = true;
        }


        private void HandleMinimumAnimationTimePassed()
        {
            MinimumTimePassed = true;
        }
    }
}
