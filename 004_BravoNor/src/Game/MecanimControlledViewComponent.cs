/*
 * Wraps a GameObject's Animator and StateMachineBehaviourListener, both of which RequireComponent
 * guarantees are present. Both are looked up once in Awake, so SendTrigger, SetTrigger and the
 * getters work only after Awake has run. SendTrigger and SetTrigger do the same thing.
 */
namespace BravoNor.Game
{
    using Common;

    using UnityEngine;

    using strange.extensions.mediation.impl;

    [RequireComponent(typeof(StateMachineBehaviourListener))]
    [RequireComponent(typeof(Animator))]
    public class MecanimControlledViewComponent : View, MecanimControlledView
    {
        private StateMachineBehaviourListener StateMachineBehaviourListener;
        private Animator Animator;

        protected override void Awake()
        {
            base.Awake();
            Animator = GetComponent<Animator>();
            StateMachineBehaviourListener = GetComponent<StateMachineBehaviourListener>();
        }

        public void SendTrigger(AnimationParameter parameter)
        {
            Animator.SetTrigger(parameter.Id);
        }

        public Animator GetAnimator()
        {
            return Animator;
        }

        public void SetTrigger(AnimationParameter trigger)
        {
            Animator.SetTrigger(trigger.Id);
        }

        public StateMachineBehaviourListener GetStateChangeListener()
        {
            return StateMachineBehaviourListener;
        }
    }
}
