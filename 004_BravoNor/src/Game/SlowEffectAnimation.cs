/*
 * Attaches a slow visual effect to a card view, shows it and finishes at once. The card is looked
 * up by CardId through the entity view mapper. The effect is built with the injected instantiator,
 * lifecycle manager and tween factory, then registered with the card's visual effect manager
 * before Show is called.
 */
using BravoNor.Utilities;
using BravoNor.Common;

namespace BravoNor.Game
{
    public class SlowEffectAnimation : EffectAnimation
    {
        public int CardId;

        [Inject]
        public ResourceInstantiator ResourceInstantiator { private get; set; }

        [Inject]
        public TweenFactory TweenFactory { private get; set; }

        [Inject]
        public ObjectLifecycleManager Destroyer { private get; set; }

        [Inject]
        public EntityViewMapper EntityViewMapper { private get; set; }

        public override bool IsCompleted()
        {
            // Always reports done, so the queue never waits for the effect's visuals.
            return true;
        }

        public override bool CanYield()
        {
            return true;
        }

        protected override void OnStarted()
        {
            CardView card = EntityViewMapper.GetViewObject<CardView>(CardId);
            var freezeEffect = new SlowVisualEffect(card, ResourceInstantiator, Destroyer, TweenFactory);
            card.GetVisualEffectManager().AddVisualEffect(freezeEffect);
            freezeEffect.Show();
            CompleteSignal.Dispatch(this);
        }
    }
}
