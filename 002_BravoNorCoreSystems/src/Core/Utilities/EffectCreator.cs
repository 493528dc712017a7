using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// Turns an effect entity's effect descriptors into pooled effects aimed at its targets.
    /// </summary>
    public class EffectCreator
    {
        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public TargetEntityFinder TargetFinder { private get; set; }

        [Inject]
        public TriggeredEffectTargetScoper TargetScoper { private get; set; }

        [Inject]
        public TriggeredEffectTargetChooser TargetChooser { private get; set; }

        [Inject]
        public EffectEntityUtils EffectEntityUtils { private get; set; }

        /// <summary>
        /// One effect per descriptor and target, in descriptor order for each target in turn. The
        /// targets are those of the PrimaryTargetFilter after scoping and choosing; without a
        /// filter the trigger's own target is the target. A manual selection uses the valid ones of
        /// the targets already chosen into PrimaryTargets; with none chosen it yields a
        /// choose-target phase for the source's owner instead, and nothing when no target is
        /// valid. A secondary target already chosen becomes each effect's SecondaryTargetId. Each
        /// effect carries the context's effect data, remapped by an EffectValueDescriptor. The
        /// list is pooled and the caller returns it.
        /// </summary>
        public PoolableList<Effect> CreateEffects(Entity effectEntity, EntityQueryContext context)
        {
            PoolableList<Effect> createdEffects = Instances.Acquire<PoolableList<Effect>>();
            int sourceId = EffectEntityUtils.GetSourceCardId(effectEntity.Id);
            PrimaryTargetFilter filter = effectEntity.GetComponent<PrimaryTargetFilter>();

            if (filter == null)
            {
                AddEffectsForTarget(createdEffects, effectEntity, sourceId, context.TargetId, context);
            }
            else
            {
                PoolableList<Entity> targets = TargetFinder.FindValidPrimaryTargets(effectEntity, context);
                TargetScoper.FilterTargets(filter, targets);

                PrimaryTargets chosen = effectEntity.GetComponent<PrimaryTargets>();
                if (filter.SelectionType == TargetSelectionType.Manual && chosen != null && chosen.TargetEntityIds.Count > 0)
                {
                    foreach (Entity target in targets)
                    {
                        if (chosen.TargetEntityIds.Contains(target.Id))
                        {
                            AddEffectsForTarget(createdEffects, effectEntity, sourceId, target.Id, context);
                        }
                    }
                }
                else if (filter.SelectionType == TargetSelectionType.Manual)
                {
                    if (targets.Count > 0)
                    {
                        AddChooseTargetPhase(createdEffects, effectEntity, sourceId);
                    }
                }
                else
                {
                    TargetChooser.ChooseTargets(filter, targets);
                    foreach (Entity target in targets)
                    {
                        AddEffectsForTarget(createdEffects, effectEntity, sourceId, target.Id, context);
                    }
                }

                Instances.Return(targets);
            }

            if (createdEffects.Count > 0)
            {
                MarkTriggered(effectEntity);
            }

            return createdEffects;
        }

        /// <summary>
        /// A RedirectAbilityStartEffect for the effect entity's ability group.
        /// </summary>
        public Effect CreateAbilityStartEffect(int effectEntityId)
        {
            RedirectAbilityStartEffect effect = Instances.Acquire<RedirectAbilityStartEffect>();
            effect.AbilityGroupId = EffectEntityUtils.GetAbilityGroupId(effectEntityId);
            effect.EffectEntityId = effectEntityId;
            effect.SourceId = EffectEntityUtils.GetSourceCardId(effectEntityId);
            return effect;
        }

        private void AddEffectsForTarget(List<Effect> createdEffects, Entity effectEntity, int sourceId, int targetId,
            EntityQueryContext context)
        {
            EffectValueDescriptor valueDescriptor = effectEntity.GetComponent<EffectValueDescriptor>();
            SecondaryTargets secondaryTargets = effectEntity.GetComponent<SecondaryTargets>();

            foreach (Component component in effectEntity.ComponentMap.Values)
            {
                EffectDescriptor descriptor = component as EffectDescriptor;
                if (descriptor == null)
                {
                    continue;
                }

                Effect effect = descriptor.ToEffect(Instances, effectEntity);
                SetIds(effect, effectEntity, sourceId, targetId);
                if (secondaryTargets != null)
                {
                    effect.SecondaryTargetId = secondaryTargets.GetFirstTarget();
                }
                effect.Data.CopyFrom(context.EffectData);
                if (valueDescriptor != null)
                {
                    foreach (KeyValuePair<EffectValue, EffectValue> pair in valueDescriptor.DestToSourceMap)
                    {
                        effect.Data.SetValue((int)pair.Key, context.EffectData.GetValue((int)pair.Value));
                    }
                }

                createdEffects.Add(effect);
            }
        }

        /// <summary>
        /// Start, the blocking choice from the entity's TargetDescriptor, and end, all aimed at the
        /// player who chooses.
        /// </summary>
        private void AddChooseTargetPhase(List<Effect> createdEffects, Entity effectEntity, int sourceId)
        {
            int chooserId = PlayerUtils.GetPlayerId(Model.GetEntityById(sourceId));

            TargetDescriptor targetDescriptor = effectEntity.GetAssignableComponent<TargetDescriptor>();
            Effect choice = targetDescriptor != null
                ? targetDescriptor.ToTargetEffect(Instances)
                : Instances.Acquire<ChooseTargetBlockingEffect>();
            ChooseTargetBlockingEffect chooseTarget = choice as ChooseTargetBlockingEffect;
            if (chooseTarget != null)
            {
                chooseTarget.Phase = TargetingPhase.Primary;
            }

            Effect start = Instances.Acquire<ChooseTargetPhaseStartEffect>();
            Effect end = Instances.Acquire<ChooseTargetPhaseEndEffect>();
            foreach (Effect effect in new[] { start, choice, end })
            {
                SetIds(effect, effectEntity, sourceId, chooserId);
                createdEffects.Add(effect);
            }
        }

        private static void SetIds(Effect effect, Entity effectEntity, int sourceId, int targetId)
        {
            effect.SourceId = sourceId;
            effect.TargetId = targetId;
            effect.EffectEntityId = effectEntity.Id;
        }


        /// <summary>
        /// Once-per-turn and once-per-game abilities remember that they fired.
        /// </summary>
        private static void MarkTriggered(Entity effectEntity)
        {
            if (effectEntity.HasComponent<OncePerTurnCondition>())
            {
                effectEntity.GetOrAddComponent<TriggeredThisTurn>();
            }
            if (effectEntity.HasComponent<OncePerGameCondition>())
            {
                effectEntity.GetOrAddComponent<TriggeredThisGame>();
            }
        }
    }
}
