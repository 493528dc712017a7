/*
 * Moves the mulligan cards into the player's hand. OnStarted copies the cards, hands them to the
 * hand view and closes the mulligan UI. After WaitAfterDoneButtonPress it tweens each card into
 * place, one after another. TotalCardDropTime after that, HandleMulliganExit marks the animation
 * complete. CanYield and IsCompleted both wait on that flag, so the queue holds later animations
 * until then. Hand and MulliganUI must be set before it starts.
 */
using System.Collections.Generic;
using UnityEngine;
using BravoNor.Utilities;

namespace BravoNor.Game
{
    public class EndMulliganAnimation : EffectAnimation
    {
        public HandView Hand;
        public MulliganView MulliganUI;

        /// <summary>
        /// Set only by HandleMulliganExit, which is scheduled on a timer.
        /// </summary>
        private bool AnimationsComplete;
        private MulliganDropAnimationProperties AnimProperties;
        /// <summary>
        /// The list is filled at start and cleared on exit.
        /// </summary>
        private readonly List<CardView> Cards = new List<CardView>();


        [Inject]
        public ObjectLifecycleManager ObjectLifecycleManager { private get; set; }

        [Inject]
        public TweenFactory TweenFactory { private get; set; }

        public override bool CanYield()
        {
            return AnimationsComplete;
        }

        public override bool IsCompleted()
        {
            return AnimationsComplete;
        }

        protected override void OnStarted()
        {
            // The cards are copied before the mulligan UI is ended below.
            Cards.AddRange(MulliganUI.GetCards());
            foreach (CardView card in Cards)
            {
                Hand.AddCardToBeDrawn(card);
                Hand.OwnCard(card);
            }

            MulliganUI.VisualEndMulligan();
            MulliganUI.EndMulligan(ObjectLifecycleManager);

            AnimProperties = MulliganUI.GetDropAnimProperties();
            TweenFactory.DelayedCall(AnimProperties.WaitAfterDoneButtonPress, AnimateCardsIntoHand);
        }

        private void AnimateCardsIntoHand()
        {
            // The count is 1-based, so even the first card waits. With DelayBetweenCards 0.1 and
            // three cards, the delays are 0.1, 0.2 and 0.3.
            int numberOfCardsAnimated = 0;
            foreach (CardView cardView in Cards)
            {
                numberOfCardsAnimated++;
                AnimateIntoHand(numberOfCardsAnimated, cardView);
            }

            // Completion is timed by TotalCardDropTime rather than by the tweens' own callbacks,
            // so that value must cover the staggered moves.
            TweenFactory.DelayedCall(AnimProperties.TotalCardDropTime, HandleMulliganExit);
        }

        private void AnimateIntoHand(int animationIndex, CardView cardView)
        {
            //Setup arguments
            float delayBeforAnimation = AnimProperties.DelayBetweenCards * animationIndex;
            // The target position and scale come from the hand view for this specific card.
            Vector3 cardViewPositionInHand = Hand.GetTargetCardPosition(cardView);
            Vector3 cardViewScaleInHand = Hand.GetScaleForCard(cardView);

            //Scale Animation
            LTDescr scaleAnimation = TweenFactory.Scale(cardView.GetGameObject(), cardViewScaleInHand, AnimProperties.ScaleTime);
            scaleAnimation.setEase(AnimProperties.ScaleCurve);
            scaleAnimation.setDelay(delayBeforAnimation);

            //Move Animation
            LTDescr moveAnimation = TweenFactory.Move(cardView.GetGameObject(), cardViewPositionInHand, AnimProperties.MoveTime);
            moveAnimation.setEase(AnimProperties.MoveCurve);
            moveAnimation.setDelay(delayBeforAnimation);
            // Each card shakes only once its move tween finishes.
            moveAnimation.onComplete = () => ShakeCard(cardView);
        }

        private void ShakeCard(ViewObject view)
        {
            Quaternion originalOrientation = view.GetGameObject().transform.localRotation;
            // The card is first tilted back by ShakeAngle. Then a Z rotation ping-pongs ShakeCount
            // times, and onComplete restores the rotation captured here so no tilt is left.
            view.GetGameObject().transform.Rotate(0, 0, -AnimProperties.ShakeAngle);
            LTDescr descr = TweenFactory.RotateZ(view.GetGameObject(), AnimProperties.ShakeAngle, AnimProperties.ShakeTime);
            descr.setLoopCount(AnimProperties.ShakeCount);
            descr.setLoopPingPong();
            descr.onComplete = () => { view.GetGameObject().transform.localRotation = originalOrientation; };
        }

        private void HandleMulliganExit()
        {
            Cards.Clear();
            AnimationsComplete = true;
        }
    }
}
