using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    /// <summary>
    /// Destroys a card in play whatever its health: it is marked for death and discarded from play
    /// after the current group.
    /// </summary>
    public class DestroyCardSystem : EffectSystem
    {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public History History { private get; set; }

        [Inject]
        public EffectCollection Effects { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<DestroyCardEffect>(ProcessEffect);
        }

        /// <summary>
        /// A card already marked for death is not discarded twice.
        /// </summary>
        public void ProcessEffect(DestroyCardEffect effect)
        {
            Entity target = Model.GetEntityById(effect.TargetId);
            if (target == null || target.HasComponent<MarkedForDeath>())
            {
                return;
            }

            target.AddComponent<MarkedForDeath>();
            History.AddRecord<DestroyCardRecord>().SetDefaultIdsFromEffect(effect);

            DiscardFromPlayEffect discard = Instances.Acquire<DiscardFromPlayEffect>();
            discard.TargetId = target.Id;
            discard.SourceId = effect.SourceId;
            Effects.AddAfterCurrentGroup(discard);
        }
    }
}
