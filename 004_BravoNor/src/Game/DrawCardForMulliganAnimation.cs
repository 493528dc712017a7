/*
 * Moves a drawn card from an off-screen start to its slot on the local mulligan screen. On start,
 * the card is shown, the mulligan view supplies the animation settings, and the card is snapped to
 * the initial scale, position and rotation. After a per-card stagger, the card rotates, scales and
 * moves to the slot at its index, all over the same time. When the move tween ends, the card is
 * handed to the mulligan view and the animation counts as complete.
 */
using System;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.Game
{
    /// <summary>
    /// These are only defaults; the animation replaces its copy with the mulligan view's settings
    /// when it starts.
    /// </summary>
    [Serializable]
    public class LocalDrawCardForMulliganAnimationProperties
    {
        public float FinalRotationDegrees;
        public float InitialRotationDegrees = -80;
        public Vector3 InitialScale = new Vector3(0.8f, 0.8f, 0.8f);
        public Vector3 InitialPosition = new Vector3(8f, 0, 0);
        public float TimeBetweenEachCard = 0.2f;
        public float AnimationTime = 0.7f;
        public LeanTweenType RotationCurve = LeanTweenType.easeInCubic;
        public LeanTweenType ScaleCurve = LeanTweenType.easeInCubic;
        public LeanTweenType MoveCurve = LeanTweenType.easeInCubic;
        public Vector3 FinalScale = new Vector3(0.35f, 0.35f, 0.35f);
    }
    // Class for Animating a card to the mulligan part of the screen
    public class DrawCardForMulliganAnimation : DrawCardAnimation
    { 
        public LocalDrawCardForMulliganAnimationProperties AnimProperties;

        [Inject] 
        public TweenFactory TweenFactory { private get; set; }
        
        [Inject]
        public NonEntityViewMapper NonEntityViewMapper { private get; set; }
        
        [Inject]
        public ResourceInstantiator ResourceInstantiator { private get; set; }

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
            Card.ShowInHand();
            MulliganUI = NonEntityViewMapper.GetViewObject<MulliganView>(NonEntityViewId.LocalMulliganScreen);
            AnimProperties = MulliganUI.GetDrawCardAnimProperties();
            var cardTransform = Card.GetGameObject();
            cardTransform.transform.localScale = AnimProperties.InitialScale;
            cardTransform.transform.position = AnimProperties.InitialPosition;
            // Transform.Rotate adds to the card's current rotation rather than setting it, so the
            // start angle is relative to the card's existing rotation.
            cardTransform.transform.Rotate(0,0, AnimProperties.InitialRotationDegrees);
            // Staggers cards by index: with the default 0.2 seconds, card 0 has no delay and card
            // 2 waits 0.4 seconds.
            var tween = TweenFactory.DelayedCall(IndexInAnimation * AnimProperties.TimeBetweenEachCard,
                CreateAnimationTweens);
            RunningTweens.Add(tween);
        }

        private void CreateAnimationTweens()
        {
            var cardTransform = Card.GetGameObject();
            // IndexInAnimation must be a valid index into the mulligan view's slot positions.
            var destination = MulliganUI.GetCardPositions()[IndexInAnimation];
            var rotateTween = TweenFactory.RotateZ(cardTransform, AnimProperties.FinalRotationDegrees, AnimProperties.AnimationTime);
            rotateTween.tweenType = AnimProperties.RotationCurve;
            RunningTweens.Add(rotateTween);
            var scaleTween = TweenFactory.Scale(cardTransform, AnimProperties.FinalScale, AnimProperties.AnimationTime);
            scaleTween.tweenType = AnimProperties.ScaleCurve;
            RunningTweens.Add(scaleTween);
            var transformTween = TweenFactory.Move(cardTransform, destination, AnimProperties.AnimationTime);
            transformTween.tweenType = AnimProperties.MoveCurve;
            // Only the move tween signals completion; the rotation and scale tweens run for the
            // same duration.
            transformTween.onComplete += HandleAnimationComplete;
            RunningTweens.Add(transformTween);
        }

        private void HandleAnimationComplete()
        {
            MulliganUI.AddCard(Card, IndexInAnimation, ResourceInstantiator);
            AnimationsComplete = true;
        }
        
        private MulliganView MulliganUI;
        private bool AnimationsComplete;
    }
}
