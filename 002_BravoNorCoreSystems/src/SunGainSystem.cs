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
    /// Gives a player sun, and changes and restores the sun cost of cards, each through a
    /// modifier of the effect's group, duration and activation time.
    /// </summary>
    public class SunGainSystem : EffectSystem
    {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public History History { private get; set; }

        [Inject]
        public SunCountCalculator SunCountCalculator { private get; set; }

        [Inject]
        public SunCostBuffRemover SunCostBuffRemover { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<GainSunEffect>(ProcessEffect);
            router.RegisterForEffect<ModifySunCostEffect>(ProcessEffect);
            router.RegisterForEffect<RemoveModifySunCostEffect>(ProcessEffect);
        }

        /// <summary>
        /// Sun gained for the next turn counts only once that turn's modifiers are activated.
        /// </summary>
        public void ProcessEffect(GainSunEffect effect)
        {
            SunCounter sunCounter = Model.GetComponentByEntityId<SunCounter>(effect.TargetId);
            if (sunCounter == null)
            {
                return;
            }

            // The amount fills both OriginalAmount and AdditiveAmount.
            IntModifier modifier = CreateModifier(effect.Amount, effect.GroupId, effect.Duration);
            // Only sun gain sets an activation time. Cost modifiers keep whatever CreateModifier
            // leaves.
            modifier.ActivationTime = effect.ActivationTime;
            sunCounter.Amount.AddModifier(modifier);

            GainSunRecord record = History.AddRecord<GainSunRecord>();
            record.SetDefaultIdsFromEffect(effect);
            // Both amounts are always the full effect amount.
            record.AmountIncremented = effect.Amount;
            record.AttemptedAmountIncremented = effect.Amount;
            // This is read after the modifier is added, so it counts the gain only if the modifier
            // is already active.
            record.AvailableSun = SunCountCalculator.GetAvailableSun(sunCounter);
        }

        public void ProcessEffect(ModifySunCostEffect effect)
        {
            SunCost sunCost = Model.GetComponentByEntityId<SunCost>(effect.TargetId);
            if (sunCost == null)
            {
                return;
            }

            // The modifier carries the effect's GroupId, so a RemoveModifySunCostEffect with the
            // same group can remove it.
            sunCost.SunCostValue.AddModifier(CreateModifier(effect.SunCostDelta, effect.GroupId, effect.BuffDuration));

            ModifySunCostRecord record = History.AddRecord<ModifySunCostRecord>();
            record.SetDefaultIdsFromEffect(effect);
            record.SunCostDelta = effect.SunCostDelta;
            record.BuffDuration = effect.BuffDuration;
        }

        public void ProcessEffect(RemoveModifySunCostEffect effect)
        {
            Entity target = Model.GetEntityById(effect.TargetId);
            if (target != null)
            {
                // This removes every sun cost modifier of the group on the target; the remover
                // writes the record.
                SunCostBuffRemover.RemoveBuffsAndRecordInHistory(target, new GroupedIntModifierMatcher(effect.GroupId));
            }
        }

        private IntModifier CreateModifier(int amount, string groupId, EffectDuration duration)
        {
            IntModifier modifier = Instances.Acquire<IntModifier>(false);
            modifier.OriginalAmount = amount;
            modifier.AdditiveAmount = amount;
            modifier.GroupId = groupId;
            modifier.Duration = duration;
            return modifier;
        }
    }
}
