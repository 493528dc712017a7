/*
 * Animator-driven view for a slowed card that exposes freeze timing and color settings, plus a
 * signal that fires once the view is back in its hidden state. Show sets the enter trigger. Hide
 * dispatches the signal at once if the animator is already hidden. Otherwise it sets the exit
 * trigger and waits for the state machine listener to report entry into the hidden state.
 */
using BravoNor.Common;
using BravoNor.Utilities;
using UnityEngine;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;

namespace BravoNor.Game
{
    [RequireComponent(typeof(Animator))]
    [RequireComponent(typeof(StateMachineBehaviourListener))]
    public class SlowViewComponent : View, SlowView, ViewObject
    {
        public float FreezeAnimationTime = 1.50f;
        public float UnfreezeAnimationTime = 0.5f;
        public Color FreezeColor = new Color(0.12f, 0.63f, 0.76f);
        public float FreezeSaturation = 0.5f;

        private Animator Animator;
        private StateMachineBehaviourListener Listener;

        /// <summary>
        /// Created once per view and returned by GetCompleteSignal, so callers subscribe to the
        /// same instance that Hide dispatches.
        /// </summary>
        private readonly Signal CompleteSignal = new Signal();

        protected override void Awake()
        {
            base.Awake();

            Animator = GetComponent<Animator>();
            // Updating with a zero delta evaluates the animator's initial state right away, so
            // Hide can read a current state before any frame has run.
            Animator.Update(0.0f);

            Listener = GetComponent<StateMachineBehaviourListener>();
        }

        private void HandleEnteredHiddenState(object sender, StateMachineBehaviourListener.AnimatorEventArgs animatorEventArgs)
        {
            CompleteSignal.Dispatch();
        }

        public void Show()
        {
            Animator.SetTrigger(AnimatorParameters.EnterTrigger.Id);
        }

        public void Hide()
        {
            // Only layer 0 is checked; when it is already hidden there is no transition to wait
            // for, so the signal fires synchronously.
            if (Animator.GetCurrentAnimatorStateInfo(0).shortNameHash == AnimatorStates.HiddenState.Id)
            {
                CompleteSignal.Dispatch();
                return;
            }

            Animator.SetTrigger(AnimatorParameters.ExitTrigger.Id);
            Listener.RegisterEnterAction(AnimatorStates.HiddenState.Id, HandleEnteredHiddenState);
        }

        public Signal GetCompleteSignal()
        {
            return CompleteSignal;
        }

        public float GetFreezeAnimationTime()
        {
            return FreezeAnimationTime;
        }

        public float GetUnfreezeAnimationTime()
        {
            return UnfreezeAnimationTime;
        }

        public Color GetFreezeColor()
        {
            return FreezeColor;
        }

        public float GetFreezeSaturation()
        {
            return FreezeSaturation;
        }

        public GameObject GetGameObject()
        {
            return gameObject;
        }

        public bool Overlaps(Vector2 point)
        {
            // Never reports a hit, so point queries never select this view.
            return false;
        }
    }
}
