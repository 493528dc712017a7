/*
 * Win screen that reports its own dismissal by dispatching YouWonLostScreenDismissedSignal when
 * its animation enters the AnimFinished state.
 */
using BravoNor.Common;
using UnityEngine;
using strange.extensions.mediation.impl;

namespace BravoNor.GameOver
{
    public class YouWonScreenView : View
    {
        public Animator Animator;
        public StateMachineBehaviourListener StateMachineBehaviourListener;

        private static readonly AnimationParameter AnimFinished = new AnimationParameter { Name = "AnimFinished" };

        [Inject]
        public YouWonLostScreenDismissedSignal YouWonLostScreenDismissedSignal { private get; set; }

        protected override void Awake()
        {
            base.Awake();
            // The listener gets the animator before the enter action is registered; OnDestroy
            // removes the action again so that it no longer calls back into this view.
            StateMachineBehaviourListener.SetAnimator(Animator);
            StateMachineBehaviourListener.RegisterEnterAction(AnimFinished.Id, HandleAnimFinished);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            StateMachineBehaviourListener.UnRegisterEnterAction(AnimFinished.Id, HandleAnimFinished);
        }

        private void HandleAnimFinished(object sender, StateMachineBehaviourListener.AnimatorEventArgs animatorEventArgs)
        {
            YouWonLostScreenDismissedSignal.Dispatch();
        }
    }
}
