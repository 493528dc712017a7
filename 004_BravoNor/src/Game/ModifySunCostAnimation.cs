/*
 * Changes a card's displayed sun cost by SunCostDelta. For a card in the local hand, it spawns the
 * prefab at PrefabPath on the card and changes the number two seconds later through a delayed
 * call. For any other card, it changes the number at once. In both cases the animation marks
 * itself complete and dispatches CompleteSignal as soon as it starts, without waiting for the
 * delay.
 */
namespace BravoNor.Game
{
    using Utilities;
   
    using UnityEngine;
    using UnityEngine.UI;

    public class ModifySunCostAnimation : EffectAnimation
    {
        [Inject]
        public EntityViewMapper EntityViewMapper
        {
            private get;
            set;
        }

        [Inject]
        public ResourceInstantiator ResourceInstantiator
        {
            private get;
            set;
        }

        [Inject]
        public LocalCardChecker LocalCardChecker
        {
            private get;
            set;
        }
        
        public string PrefabPath = "Prefabs/FX/inhand_modifySunCost";

        public int CardId;
        public int SunCostDelta;

        private bool IsComplete = false;
        private CardView CardView;

        public override bool IsCompleted()
        {
            return IsComplete;
        }

        public override bool CanYield()
        {
            return IsComplete;
        }

        protected override void OnStarted()
        {
            CardView = EntityViewMapper.GetViewObject<CardView>(CardId);
            if ( LocalCardChecker.IsInLocalHand(CardView))
            {
                PlayVisibleAnimation();
            }
            else
            {
                PlayInvisibleAnimation();
            }
            HandleComplete();
        }

        private void PlayVisibleAnimation()
        {
            CreateEffect();
            // The number changes after a fixed 2 seconds, by which time the animation has already
            // reported completion.
            TweenFactory.GetInstance().DelayedCall(2.0f, ModifyNumber);
        }

        private void PlayInvisibleAnimation()
        {
            ModifyNumber();
        }

        private void CreateEffect()
        {
            // The effect is placed at local origin and given DestroyAfterAnimation.
            GameObject effect = ResourceInstantiator.InstantiatePrefabWithoutContextAdd(PrefabPath, CardView.GetGameObject());
            effect.transform.localPosition = Vector3.zero;
            effect.EnsureComponent<DestroyAfterAnimation>();
        }
        
        private void ModifyNumber()
        {
            CardView.ModifySunCost(SunCostDelta);
        }
        
        private void HandleComplete()
        {
            IsComplete = true;
            CompleteSignal.Dispatch(this);
        }
    }
}
