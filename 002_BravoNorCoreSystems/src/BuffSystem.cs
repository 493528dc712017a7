using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;
using BravoNor.Engine.Utilities;

namespace BravoNor.Core.Systems
{
    /// <summary>
    /// Buffs a card's attack and maximum health with modifiers of the buff's group and duration,
    /// and removes a group's buffs again.
    /// </summary>
    public class BuffSystem : EffectSystem
    {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public History History { private get; set; }

        [Inject]
        public BuffRecalculator Recalculator { private get; set; }

        [Inject]
        public AttackBuffRemover AttackBuffRemover { private get; set; }

        [Inject]
        public HealthBuffRemover HealthBuffRemover { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<BuffEffect>(ProcessEffect);
            router.RegisterForEffect<RemoveBuffEffect>(ProcessEffect);
        }

        /// <summary>
        /// The record holds the change each stat actually took, after clamping at 0.
        /// </summary>
        public void ProcessEffect(BuffEffect effect)
        {
            Entity target = Model.GetEntityById(effect.TargetId);
            if (target == null)
            {
                return;
            }

            Attack attack = target.GetComponent<Attack>();
            Health health = target.GetComponent<Health>();
            // The record is added even when the target has neither stat; both deltas are then 0.
            BuffRecord record = History.AddRecord<BuffRecord>();
            record.SetDefaultIdsFromEffect(effect);
            record.BuffDuration = effect.BuffDuration;
            // Without an Attack or Health component, that stat is skipped and records a change of
            // 0.
            record.AttackDelta = attack == null ? 0 : AddBuff(attack.AttackValue, effect.AttackAmount, effect);
            record.HealthDelta = health == null ? 0 : AddBuff(health.MaxHealth, effect.HealthAmount, effect);
        }

        /// <summary>
        /// Attack buffs of the group are removed before health buffs, both with the same matcher.
        /// </summary>
        public void ProcessEffect(RemoveBuffEffect effect)
        {
            Entity target = Model.GetEntityById(effect.TargetId);
            if (target == null)
            {
                return;
            }

            IntModifierMatcher matcher = new GroupedIntModifierMatcher(effect.GroupId);
            AttackBuffRemover.RemoveBuffsAndRecordInHistory(target, matcher);
            HealthBuffRemover.RemoveBuffsAndRecordInHistory(target, matcher);
        }

        /// <summary>
        /// An amount of 0 adds no modifier and returns 0. Otherwise it returns the change in the
        /// calculated value, which can differ from the amount.
        /// </summary>
        private int AddBuff(ModifiableInt modifiable, int amount, BuffEffect effect)
        {
            if (amount == 0)
            {
                return 0;
            }

            // Must be read before the modifier is added, or the returned change would be 0.
            int previousValue = ModifiableIntCalculator.CalculateValue(modifiable);
            IntModifier modifier = Instances.Acquire<IntModifier>(false);
            modifier.OriginalAmount = amount;
            modifier.AdditiveAmount = amount;
            modifier.Duration = effect.BuffDuration;
            modifier.GroupId = effect.GroupId;
            modifiable.AddModifier(modifier);
            // Recalculates before the value is read again, so the change reflects the recalculated
            // modifiers.
            Recalculator.RecalculateBuffs(modifiable);
            return ModifiableIntCalculator.CalculateValue(modifiable) - previousValue;
        }
    }
}
