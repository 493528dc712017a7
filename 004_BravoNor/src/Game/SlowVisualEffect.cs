/*
 * Shows a freeze effect on a slowed card. Show spawns the freeze view on the card and tweens the
 * card's idle speed from 1 to 0 and the avatar's saturation from 0 to the freeze level. Hide runs
 * the reverse tweens and waits for the view's complete signal before removing this effect from the
 * card's manager and destroying it.
 */
using System;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.Game
{
    public class SlowVisualEffect : CardVisualEffect
    {
        private const string SLOW_PREFAB_PATH = "Prefabs/FX/Freeze";

        public Action OnDestroy { get; set; }

        private readonly ResourceInstantiator ResourceInstantiator;
        private readonly TweenFactory TweenFactory;
        private readonly CardView Card;
        private readonly ObjectLifecycleManager Destroyer;

        private bool IsActive;
        private SlowView SlowView;

        public SlowVisualEffect(CardView card, ResourceInstantiator resourceInstantiator,
            ObjectLifecycleManager destroyer, TweenFactory tweenFactory)
        {
            Card = card;
            ResourceInstantiator = resourceInstantiator;
            Destroyer = destroyer;
            TweenFactory = tweenFactory;
        }

        /// <summary>
        /// Show must run before Hide or Destroy, since both use the view it creates. The prefab is
        /// created with no parent and then added to the card. The tweens are owned by the view's
        /// game object.
        /// </summary>
        public void Show()
        {
            IsActive = true;
            SlowView = ResourceInstantiator.InstantiatePrefab<SlowViewComponent>(SLOW_PREFAB_PATH, null);
            Card.AddChild(SlowView);

            SlowView.Show();

            var freezeAnimationTime = SlowView.GetFreezeAnimationTime();
            TweenFactory.Value(SlowView.GetGameObject(), Card.SetIdleSpeed, 1f, 0f, freezeAnimationTime);

            var freezeSaturation = SlowView.GetFreezeSaturation();
            // A card whose avatar has no colorizer still slows down but keeps its colors.
            var avatarColorizer = Card.GetAvatar().GetColorizer();
            if (null != avatarColorizer)
            {
                avatarColorizer.SetColorizeValue(SlowView.GetFreezeColor());
                TweenFactory.Value(SlowView.GetGameObject(), avatarColorizer.SetSaturation, 0f,
                    freezeSaturation, freezeAnimationTime);
            }
        }

        public void Hide()
        {
            // IsActive is cleared at once, so the manager's type lookup stops returning this
            // effect while the unfreeze still plays. The complete listener is added before Hide so
            // it is in place when the view signals.
            IsActive = false;
            var unfreezeAnimationTime = SlowView.GetUnfreezeAnimationTime();
            var freezeSaturation = SlowView.GetFreezeSaturation();

            SlowView.GetCompleteSignal().AddListener(HandleSlowComplete);
            SlowView.Hide();

            TweenFactory.Value(SlowView.GetGameObject(), Card.SetIdleSpeed, 0f, 1f, unfreezeAnimationTime);
            var avatarColorizer = Card.GetAvatar().GetColorizer();
            if (null != avatarColorizer)
            {
                TweenFactory.Value(SlowView.GetGameObject(), avatarColorizer.SetSaturation,
                    freezeSaturation, 0f, unfreezeAnimationTime);
            }
        }

        public void Destroy()
        {
            ResetCardVisuals();

            Destroyer.Destroy(SlowView.GetGameObject());

            if(OnDestroy != null)
            {
                OnDestroy();
            }
        }

        /// <summary>
        /// The end values are set directly rather than tweened: idle speed 1 and saturation 0, the
        /// same values the Hide tweens end on.
        /// </summary>
        private void ResetCardVisuals()
        {
            Card.SetIdleSpeed(1f);
            var avatarColorizer = Card.GetAvatar().GetColorizer();
            if (null != avatarColorizer)
            {
                avatarColorizer.SetSaturation(0f);
            }
        }

        private void HandleSlowComplete()
        {
            Card.GetVisualEffectManager().RemoveVisualEffect(this);
            Destroy();
        }

        public CardVisualEffectType GetVisualEffectType()
        {
            return CardVisualEffectType.Slow;
        }

        public bool GetIsActive()
        {
            return IsActive;
        }
    }
}
