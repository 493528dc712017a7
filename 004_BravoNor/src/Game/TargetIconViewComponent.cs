/*
 * Animates a target icon. SetState only records the requested state; each frame, Update compares
 * it with the current one and fires the matching trigger once. Several requests in one frame
 * therefore collapse to the last, and asking for the current state again fires nothing.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.Game
{
    public class TargetIconViewComponent : View, TargetIconView
    {
        private Animator Animator;
        private bool IsHoveredOverField;

        private TargetState CurrentState = TargetState.Hidden;
        /// <summary>
        /// Both start Hidden, so no trigger fires until a different state is requested.
        /// </summary>
        private TargetState NextState = TargetState.Hidden;

        protected override void Awake()
        {
            base.Awake();
            Animator = GetComponent<Animator>();
        }

        public GameObject GetGameObject()
        {
            return gameObject;
        }

        public void Update()
        {
            if (CurrentState != NextState)
            {
                SendTrigger(NextState.ToAnimationParameter());
                CurrentState = NextState;
            }
        }

        public bool Overlaps(Vector2 point)
        {
            return false;
        }

        public void SetState(TargetState state)
        {
            NextState = state;
        }

        public bool IsHoveredOver
        {
            get { return IsHoveredOverField; }
            set
            {
                IsHoveredOverField = value;
                Animator.SetBool(AnimatorParameters.IsHoveredBool.Id, IsHoveredOverField);
            }
        }

        private void SendTrigger(AnimationParameter trigger)
        {
            // Clears any pending hidden trigger first so it cannot fire alongside the new one.
            Animator.ResetTrigger(AnimatorParameters.HiddenTrigger.Id);
            Animator.SetTrigger(trigger.Id);
        }
    }
}
