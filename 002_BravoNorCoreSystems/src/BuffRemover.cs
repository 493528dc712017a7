/*
 * Shared logic for stripping expired modifiers from a ModifiableInt. Subclasses pick which
 * component's value to clean up, and RecordBuffExpiration decides what history record describes
 * the change. Callers choose one of two paths: one reports the net value change to
 * RecordBuffExpiration, the other only removes.
 */
using System.Collections;
using System.Collections.Generic;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Utilities;

namespace BravoNor.Core.Systems
{
    public abstract class BuffRemover
    {
        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public BuffRecalculator Recalculator { private get; set; }

        protected void RemoveBuffsAndRecordInHistory(ModifiableInt modifiable, Entity entity,
            IntModifierMatcher matcher)
        {
            // The expired-modifier collection comes from the Instances pool and is returned at the
            // end on every path, including when it is empty.
            var buffs = modifiable.FindExpiredModifiers(matcher, Instances);

            // Skipping an empty set keeps a zero-delta history record from being written when
            // nothing expired.
            if (HasBuffsToRemove(buffs))
            {
                var buffAmount = RemoveBuffs(buffs, modifiable);
                RecordBuffExpiration(entity, buffAmount);
            }

            Instances.Return(buffs);
        }

        /// <summary>
        /// This is the same removal without a history record, for values whose buff expiry is not
        /// reported.
        /// </summary>
        protected void RemoveBuffs(ModifiableInt modifiable, IntModifierMatcher matcher)
        {
            var buffs = modifiable.FindExpiredModifiers(matcher, Instances);

            if (HasBuffsToRemove(buffs))
            {
                RemoveBuffs(buffs, modifiable);
            }

            Instances.Return(buffs);
        }

        private static bool HasBuffsToRemove(ICollection buffs)
        {
            return buffs.Count > 0;
        }

        private int RemoveBuffs(IEnumerable<IntModifier> buffs, ModifiableInt modifiable)
        {
            // The delta is measured across the removal. For example, attack 5 with a +2 buff that
            // expires recalculates to 3, giving -2.
            // Both values are read with the same calculator, so pending modifiers count in neither.
            var previousValue = ModifiableIntCalculator.CalculateValue(modifiable);
            modifiable.RemoveModifiers(buffs, Instances);
            // Buffs are recalculated before the new value is read, so the delta includes any
            // knock-on change from the recalculation.
            Recalculator.RecalculateBuffs(modifiable);
            var newValue = ModifiableIntCalculator.CalculateValue(modifiable);
            return newValue - previousValue;
        }

        /// <summary>
        /// Called only from the recording path, and only when at least one buff was removed.
        /// </summary>
        protected abstract void RecordBuffExpiration(Entity entity, int buffAmount);
    }
}
