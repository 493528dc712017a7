using System;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    /// <summary>
    /// Grants an ability by adding a counter of the grant's duration to the ability's component,
    /// and takes one away again; the ability holds while any counter is left.
    /// </summary>
    public class GrantAbilitySystem : EffectSystem
    {
        /// <summary>
        /// Ability types not listed here are ignored by both the grant and the removal handlers.
        /// </summary>
        public static readonly Dictionary<GrantableAbilityType, Type> AbilityComponents = new Dictionary<GrantableAbilityType, Type>
        {
            { GrantableAbilityType.Unhurtable, typeof(DamageImmunity) },
            { GrantableAbilityType.Deadly, typeof(Deadly) },
            { GrantableAbilityType.Frenzy, typeof(Frenzy) },
            { GrantableAbilityType.Truestrike, typeof(Truestrike) },
            { GrantableAbilityType.Strikethrough, typeof(Strikethrough) },
            { GrantableAbilityType.Afterlife, typeof(Afterlife) },
            { GrantableAbilityType.MinHealth, typeof(MinHealth) },
        };

        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public History History { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<GrantAbilityEffect>(ProcessEffect);
            router.RegisterForEffect<RemoveGrantAbilityEffect>(ProcessEffect);
        }

        public void ProcessEffect(GrantAbilityEffect effect)
        {
            Entity target = Model.GetEntityById(effect.TargetId);
            Type abilityType;
            // A missing target or an unlisted ability changes nothing and is not recorded.
            // Otherwise the first grant adds the component, and each grant adds one counter. For
            // example, two end-of-turn grants need two removals.
            if (target == null || !AbilityComponents.TryGetValue(effect.GrantableAbilityType, out abilityType))
            {
                return;
            }

            ((GrantableAbility)target.GetOrAddComponent(abilityType)).AddCounter(effect.Duration);
            Record(History.AddRecord<AbilityGrantedRecord>(), effect, effect.GrantableAbilityType, effect.Duration);
        }

        /// <summary>
        /// Takes away one counter of the duration; nothing is recorded when there was none.
        /// </summary>
        public void ProcessEffect(RemoveGrantAbilityEffect effect)
        {
            Entity target = Model.GetEntityById(effect.TargetId);
            Type abilityType;
            if (target == null || !AbilityComponents.TryGetValue(effect.GrantableAbilityType, out abilityType))
            {
                return;
            }

            // The component is absent when the ability was never granted.
            GrantableAbility ability = (GrantableAbility)target.GetComponent(abilityType);
            if (ability == null || !ability.Counters.Durations.Contains(effect.Duration))
            {
                return;
            }

            // One counter goes, so a second grant of the same duration keeps the ability.
            ability.RemoveCounter(effect.Duration);
            Record(History.AddRecord<AbilityRemovedRecord>(), effect, effect.GrantableAbilityType, effect.Duration);
        }

        /// <summary>
        /// Grants and removals use this so both kinds of record carry the same keys.
        /// </summary>
        private static void Record(DataBagRecord record, Effect effect, GrantableAbilityType abilityType, EffectDuration duration)
        {
            record.SetValue(RecordKey.TargetId, effect.TargetId);
            record.SetValue(RecordKey.SourceId, effect.SourceId);
            record.SetValue(RecordKey.EffectEntityId, effect.EffectEntityId);
            record.SetValue(RecordKey.GrantableAbilityType, abilityType);
            record.SetValue(RecordKey.BuffDuration, duration);
        }
    }
}
