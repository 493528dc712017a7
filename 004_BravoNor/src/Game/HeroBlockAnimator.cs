/*
 * Wraps the Animator on a hero's block object. Awake links the StateMachineBehaviourListener to
 * this Animator; after that the accessors expose both, SetTrigger fires animator triggers by
 * parameter id, and ShowCard relays to whoever listens on OnShowCardSignal.
 */
using UnityEngine;
using BravoNor.Common;
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
    [RequireComponent(typeof(Animator))]
    [RequireComponent(typeof(StateMachineBehaviourListener))]
    public class HeroBlockAnimator : MonoBehaviour, MecanimControlledView
    {
        private StateMachineBehaviourListener Listener;
        private Animator Animator;

        /// <summary>
        /// ShowCard dispatches this with no arguments; listeners subscribe to it directly.
        /// </summary>
        public Signal OnShowCardSignal = new Signal();

        public void Awake()
        {
            Animator = GetComponent<Animator>();
            Listener = GetComponent<StateMachineBehaviourListener>();
            // The listener is tied to this Animator here, and GetStateChangeListener returns that
            // linked listener.
            Listener.SetAnimator(Animator);
        }

        #region MecanimControlledView implementation
        public Animator GetAnimator()
        {
            return Animator;
        }

        public StateMachineBehaviourListener GetStateChangeListener()
        {
            return Listener;
        }

        public void ShowCard()
        {
            OnShowCardSignal.Dispatch();
        }
        #endregion

        public void SetTrigger(AnimationParameter trigger)
        {
            Animator.SetTrigger(trigger.Id);
        }
    }
}
