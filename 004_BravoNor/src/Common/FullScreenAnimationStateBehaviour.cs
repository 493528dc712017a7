/*
 * Animator state hook for a card. On entering the state it finds the CardViewComponent above the
 * animator, resets its scale to one, moves it to ScreenPosition in world space and starts its
 * fullscreen animation. On leaving the state it stops that animation.
 */
using BravoNor.Game;
using UnityEngine;

namespace BravoNor.Common
{
    public class FullScreenAnimationStateBehaviour : StateMachineBehaviour
    {
        public Vector3 ScreenPosition;

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            CardViewComponent cardManager = animator.GetComponentInParent<CardViewComponent>();

            // A state played by an animator that has no card above it does nothing.
            if (cardManager == null)
            {
                return;
            }

            cardManager.transform.localScale = Vector3.one;
            cardManager.transform.position = ScreenPosition;
            cardManager.StartFullscreenAnimation();
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateExit(animator, stateInfo, layerIndex);

            CardViewComponent cardManager = animator.GetComponentInParent<CardViewComponent>();

            if (cardManager != null)
            {
                cardManager.StopFullscreenAnimation();
            }
        }
    }
}
