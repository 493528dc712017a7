/*
 * Plays card back animations through the attached Animator, whose state listener is bound to it in
 * Awake.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using BravoNor.Common;

namespace BravoNor.Game
{
    [RequireComponent( typeof( Animator ) )]
    [RequireComponent( typeof( StateMachineBehaviourListener ) )]
    public class CardBackViewComponent : View, CardBackView
    {
        private Animator Animator;
        private StateMachineBehaviourListener StateChangeListener;

        protected override void Awake()
        {
            base.Awake();
            Animator = GetComponent<Animator>();
            StateChangeListener = GetComponent<StateMachineBehaviourListener>();
            // Binds the required state listener to this object's Animator before any trigger is
            // set.
            StateChangeListener.SetAnimator( Animator );
        }

        public GameObject GetGameObject()
        {
            return gameObject;
        }
        
        public bool Overlaps( Vector2 point )
        {
            // Returns false for every point.
            return false;
        }

        public void HandlePlayedToBoard()
        {
            // Entering the board uses the same enter trigger as the avatar.
            Animator.SetTrigger( AnimatorParameters.EnterTrigger.Id );
        }

        public void ShowInHand()
        {
            // Showing the back in hand uses the hidden trigger, while flipping over uses the
            // reveal trigger.
            Animator.SetTrigger( AnimatorParameters.HiddenTrigger.Id );
        }

        public void FlipOver()
        {
            Animator.SetTrigger( AnimatorParameters.RevealTrigger.Id );
        }

        public Animator GetAnimator()
        {
            return Animator;
        }

        public void SetTrigger( AnimationParameter trigger )
        {
            // Sets the trigger directly, with no idle speed or music sync handling.
            Animator.SetTrigger( trigger.Id );
        }

        public StateMachineBehaviourListener GetStateChangeListener()
        {
            return StateChangeListener;
        }
    }
}
