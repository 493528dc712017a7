using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Systems
{
    /// <summary>
    /// Ends a choose-target phase: the choice blocks the queue until the player's selection
    /// arrives, then the ability's effects are made for the selected targets and the choice
    /// resolves.
    /// </summary>
    public class TargetSelectionSystem : EffectSystem
    {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public EffectCollection Effects { private get; set; }

        [Inject]
        public EffectCreator EffectCreator { private get; set; }

        /// <summary>
        /// The choice that waits for a selection; null when none waits.
        /// </summary>
        private ChooseTargetBlockingEffect PendingChoice;

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<ChooseTargetBlockingEffect>(ProcessEffect);
            router.RegisterForEffect<SelectTargetEffect>(ProcessEffect);
        }

        public void ProcessEffect(ChooseTargetBlockingEffect effect)
        {
            PendingChoice = effect;
        }

        /// <summary>
        /// The selection names the choice's effect entity when it names none itself. The effects
        /// follow the selection's group, ahead of the choice, which is resolved.
        /// </summary>
        public void ProcessEffect(SelectTargetEffect effect)
        {
            if (PendingChoice == null)
            {
                return;
            }

            int effectEntityId = effect.EffectEntityId != -1 ? effect.EffectEntityId : PendingChoice.EffectEntityId;
            Entity effectEntity = Model.GetEntityById(effectEntityId);
            if (effectEntity != null)
            {
                Targets targets = effect.Phase == TargetingPhase.Primary
                    ? effectEntity.GetOrAddComponent<PrimaryTargets>()
                    : effectEntity.GetOrAddComponent<SecondaryTargets>();
                targets.TargetEntityIds.Clear();
                targets.AddTargets(effect.GetTargetsAsList());
                targets.OrderInLane = effect.OrderInLane;

                // The choice carries the context of the trigger that opened the phase.
                EntityQueryContext context = Instances.Acquire<EntityQueryContext>();
                context.EffectContext.CopyFrom(PendingChoice.Context);
                context.SetSelfIdFromEffectEntity(effectEntity);
                PoolableList<Effect> created = EffectCreator.CreateEffects(effectEntity, context);
                foreach (Effect createdEffect in created)
                {
                    createdEffect.Context.CopyFrom(context);
                }
                if (created.Count > 0)
                {
                    Effects.AddAfterCurrentGroup(created);
                }
                Instances.Return(created);
                Instances.Return(context);
            }

            PendingChoice.Resolve();
            PendingChoice = null;
        }
    }
}
