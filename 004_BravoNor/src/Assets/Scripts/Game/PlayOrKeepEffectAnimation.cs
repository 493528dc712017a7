/*
 * Plays an enter animation on a text object, then waits until a card is dragged or a superblock
 * card is removed from or moved into the hand, triggers the exit animation and finishes once the
 * animator enters the exit state. OnStarted subscribes HandleExitEvent to the three injected
 * signals. The first dispatch unsubscribes from all three and registers OnAnimationComplete with
 * the state listener, which sets IsComplete. When WaitForAnimation is false, IsCompleted and
 * CanYield return true at once, whatever the animator is doing.
 */
using BravoNor.Common;
using BravoNor.Game;
using UnityEngine;

namespace Assets.Scripts.Game
{
    public class PlayOrKeepEffectAnimation : EffectAnimation
    {
        public GameObject TextObject;
        /// <summary>
        /// When false, the queue may treat this animation as finished even though the enter and
        /// exit animations are still running.
        /// </summary>
        public bool WaitForAnimation;
        public float MinimumTimeToWait;

        private StateMachineBehaviourListener StateMachineListener;
        private Animator Animator;
        private bool IsComplete;

        [Inject] public CardDraggedSignal CardDraggedSignal { private get; set; }
        [Inject] public RemoveSuperblockCardFromHandSignal RemoveSuperblockCardFromHandSignal { private get; set; }
        [Inject] public MoveSuperblockCardIntoHandSignal MoveSuperblockCardIntoHandSignal { private get; set; }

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
            return IsComplete || !WaitForAnimation;
        }

        protected override void OnStarted()
        {
            // Without a text object, or further down without its Animator or listener, the
            // animation completes at once and subscribes to no signals. HandleExitEvent is
            // therefore never reached with null fields.
            if (null == TextObject)
            {
                IsComplete = true;
                return;
            }

            Animator = TextObject.GetComponent<Animator>();
            StateMachineListener = TextObject.GetComponent<StateMachineBehaviourListener>();

            if (null == Animator || null == StateMachineListener)
            {
                IsComplete = true;
                return;
            }

            CardDraggedSignal.AddListener(HandleExitEvent);
            RemoveSuperblockCardFromHandSignal.AddListener(HandleExitEvent);
            MoveSuperblockCardIntoHandSignal.AddListener(HandleExitEvent);

            Animator.SetTrigger(AnimatorParameters.EnterTrigger.Id);
        }

        /// <summary>
        /// Overload for signals that carry a Vector3; the value is ignored.
        /// </summary>
        private void HandleExitEvent(Vector3 vector3)
        {
            HandleExitEvent();
        }

        private void HandleExitEvent()
        {
            CardDraggedSignal.RemoveListener(HandleExitEvent);
            RemoveSuperblockCardFromHandSignal.RemoveListener(HandleExitEvent);
            MoveSuperblockCardIntoHandSignal.RemoveListener(HandleExitEvent);
            // Registered before the exit trigger is set, so entering the exit state cannot slip
            // past unobserved.
            StateMachineListener.RegisterEnterAction(AnimatorStates.ExitState.Id, OnAnimationComplete);
            Animator.SetTrigger(AnimatorParameters.ExitTrigger.Id);
        }

        private void OnAnimationComplete(object sender, StateMachineBehaviourListener.AnimatorEventArgs e)
        {
            StateMachineListener.UnRegisterEnterAction(AnimatorStates.ExitState.Id, OnAnimationComplete);
            IsComplete = true;
        }
    }
}
