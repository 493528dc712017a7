/*
 * Recomputes a modifiable int by walking its modifiers in list order. Each additive amount is
 * rewritten to the delta FloorDeltaCalculator gives against the running total with a floor
 * argument of 0, and those deltas are summed onto the base value.
 */
using BravoNor.Engine.Components.Data;

namespace BravoNor.Core.Systems.Utilities
{
    public class BuffRecalculator
    {
        public virtual int RecalculateBuffs(ModifiableInt modifiable)
        {
            int initialValue = modifiable.BaseValue;

            for (int i = 0; i < modifiable.Modifiers.Count; i++)
            {
                IntModifier modifier = modifiable.Modifiers[i];

                int additiveDelta = FloorDeltaCalculator.FloorDelta(modifier.AdditiveAmount, initialValue, 0);
                // The modifier is changed in place, so a later recalculation starts from the
                // rewritten amounts.
                modifier.AdditiveAmount = additiveDelta;

                initialValue += additiveDelta;
            }

            return initialValue;
        }
    }
}
