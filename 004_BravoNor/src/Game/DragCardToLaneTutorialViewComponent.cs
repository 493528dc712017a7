/*
 * Tutorial view driven by its Animator. SendTrigger sets animator triggers, IsHidden checks the
 * base layer's current state, and entering the hidden state dispatches CompleteSignal through the
 * state machine listener. Overlaps tests a point against the box collider, and SetPosition moves
 * the view in x and y.
 */
using BravoNor.Common;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Game
{
    [RequireComponent(typeof(BoxCollider2D))]
    [RequireComponent(typeof(StateMachineBehaviourListener))]
    [RequireComponent(typeof(Animator))]
    [ExecuteInEditMode]
    public class DragCardToLaneTutorialViewComponent : View
    {
        private Animator Animator;
        private Collider2D Collider;

        public readonly Signal CompleteSignal = new Signal();

        protected override void Awake()
        {
            base.Awake();

            Collider = GetComponent<BoxCollider2D>();
            Animator = GetComponent<Animator>();
            SetupStateMachineListener();
        }

        private void SetupStateMachineListener()
        {
            var listener = GetComponent<StateMachineBehaviourListener>();
            // The listener is given this Animator before the hidden-state entry action is
            // registered.
            listener.SetAnimator(Animator);
            listener.RegisterEnterAction(AnimatorStates.HiddenState.Id, HandleHiddenState);
        }

        private void HandleHiddenState(object sender, StateMachineBehaviourListener.AnimatorEventArgs animatorEventArgs)
        {
            CompleteSignal.Dispatch();
        }

        public void SendTrigger(AnimationParameter parameter)
        {
            Animator.SetTrigger(parameter.Id);
        }

        public void SetPosition(float x, float y)
        {
            Vector3 transformPosition = gameObject.transform.position;
            // Only x and y change; z keeps the view's current depth.
            transformPosition.x = x;
            transformPosition.y = y;
            gameObject.transform.position = transformPosition;
        }

        public GameObject GetGameObject()
        {
            return gameObject;
        }

        public bool Overlaps(Vector2 point)
        {
            return Collider.OverlapPoint(point);
        }

        public Signal GetCompleteSignal()
        {
            return CompleteSignal;
        }

        public bool IsHidden()
        {
            // Layer 0 is the base layer; the current state's short name hash is compared with the
            // hidden state's id.
            return Animator.GetCurrentAnimatorStateInfo(0).shortNameHash == AnimatorStates.HiddenState.Id;
        }
    }
}
