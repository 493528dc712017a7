/*
 * Shrinks a target card's visual attachment when an effect is applied, and lets it be restored
 * later. The factory passes its serialized parameters to each ShrinkEffectAnimation it creates.
 * When started, the animation finds or adds a ShrinkViewComponent on the target card's object,
 * hands it the target and parameters, and starts a delayed scale tween. The animation marks itself
 * complete straight away, so the effect queue does not wait for the scale to finish.
 */
using BravoNor.Common;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.Game
{
    /// <summary>
    /// Serializable so the values can be edited on the factory; the same instance is handed by
    /// reference to each animation and view component the factory creates.
    /// </summary>
    [System.Serializable]
    public class ShrinkVisualParameters
    {
        /// <summary>
        /// Multiplies the card's desired avatar scale, so 0.75 on a scale of (1,1,1) tweens to
        /// (0.75,0.75,0.75).
        /// </summary>
        public float ScaleFactor = 0.75f;
        public float ScaleTime = 0.33f;
        public float Delay = 0.5f;
        public LeanTweenType ScaleAnimCurve = LeanTweenType.easeInCubic;
    }

    public class ShrinkEffectVisualFactory : PersistentVisualFactory
    {
        public ShrinkVisualParameters ShrinkVisualParameters;

        public override EffectAnimation CreateVisual(EffectAnimationFactory factory, CardView source, CardView target)
        {
            var animation = factory.CreateEffectAnimation<ShrinkEffectAnimation>();
            animation.Target = target;
            animation.ShrinkVisualParameters = ShrinkVisualParameters;

            return animation;
        }
    }

    public class ShrinkEffectAnimation : EffectAnimation
    {
        public CardView Target;
        public ShrinkVisualParameters ShrinkVisualParameters;

        private bool IsComplete;

        protected override void OnStarted()
        {
            GameObject obj = Target.GetGameObject();

            // Reusing an existing component means a second shrink on the same card overwrites the
            // stored target and parameters instead of adding another component.
            ShrinkViewComponent component = obj.GetOrAddComponent<ShrinkViewComponent>();
            component.SetTarget(Target, ShrinkVisualParameters);
            component.Show();

            // Completes synchronously; the delayed tween keeps running by itself after the queue
            // moves on.
            HandleComplete();
        }

        public override bool IsCompleted()
        {
            return IsComplete;
        }

        public override bool CanYield()
        {
            return true;
        }

        private void HandleComplete()
        {
            IsComplete = true; 
            CompleteSignal.Dispatch(this);
        }
    }

    public class ShrinkViewComponent : MonoBehaviour, PersistentVisual
    {
        private CardView Target;
        private ShrinkVisualParameters Parameters;

        public void SetTarget(CardView target, ShrinkVisualParameters parameters)
        {
            Target = target;
            Parameters = parameters;
        }

        public void Show()
        {
            // The cast requires Target to be a CardViewComponent; any other CardView
            // implementation throws InvalidCastException here.
            GameObject attachment = ((CardViewComponent)Target).VisualAttachment;

            Vector3 avatarScale = Target.GetDesiredAvatarScale();

            LTDescr descr = TweenFactory.GetInstance().Scale(attachment, Parameters.ScaleFactor * avatarScale, Parameters.ScaleTime);
            descr.setDelay(Parameters.Delay);
            descr.setEase(Parameters.ScaleAnimCurve);
        }

        /// <summary>
        /// Restores the scale on the card's visual attachment, the same object that Show tweens.
        /// </summary>
        public void Hide()
        {
            GameObject attachment = ((CardViewComponent)Target).VisualAttachment;
            attachment.transform.localScale = Target.GetDesiredAvatarScale();
        }
    }
}
