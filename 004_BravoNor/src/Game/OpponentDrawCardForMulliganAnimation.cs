/*
 * Draw animation for an opponent mulligan card with no motion: on start it hides the card in hand,
 * parks its GameObject at (-99, -99, 0) and finishes at once; CanYield is always true.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public class OpponentDrawCardForMulliganAnimation : DrawCardAnimation
    {
        private bool AnimationIsComplete;

        protected override void OnStarted()
        {
            Card.HideInHand();
            var offscreenPosition = new Vector3(-99, -99, 0);
            Card.GetGameObject().transform.position = offscreenPosition;
            AnimationIsComplete = true;
        }

        public override bool IsCompleted()
        {
            return AnimationIsComplete;
        }

        public override bool CanYield()
        {
            return true;
        }
    }
}
