/*
 * Turns a discard from play into a return to hand for any entity that holds the Afterlife ability.
 * The router calls ProcessEffect for each DiscardFromPlayEffect. When Afterlife is present, the
 * discard is cancelled and a pooled ReturnToHandFromPlayEffect for the same target is queued in
 * the current effect group.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Systems
{
    public class AfterlifeSystem : EffectSystem
    {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public EffectCollection EffectCollection { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<DiscardFromPlayEffect>(ProcessEffect);
        }

        public void ProcessEffect(DiscardFromPlayEffect effect)
        {
            var targetEntity = Model.GetEntityById(effect.TargetId);
            var hasAfterlife = targetEntity.HasGrantableAbility<Afterlife>();

            if (hasAfterlife)
            {
                // Afterlife is removed along with the death markers, so it works only once: a
                // later discard of the same entity finds no Afterlife and goes through.
                effect.Cancel();
                targetEntity.RemoveComponent<Afterlife>();
                targetEntity.RemoveComponent<MarkedForDeath>();
                targetEntity.RemoveComponent<Dead>();

                var returnEffect = Instances.Acquire<ReturnToHandFromPlayEffect>();
                returnEffect.TargetId = effect.TargetId;
                EffectCollection.AddToCurrentGroup(returnEffect);
            }
        }
    }
}
