/*
 * Evaluates a condition by reading a value from the query context's effect data, indexed by the
 * condition's EffectValue. That value is compared with the condition's fixed amount using the
 * condition's operator, with the effect data value as the left operand. The effect entity argument
 * is not used.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Queries;

namespace BravoNor.Core.Systems.Utilities
{
    public class EffectValueConditionEvaluator : ConditionEvaluator
    {
        public bool Evaluate(Condition condition, Entity effectEntity, EntityQueryContext context)
        {
            // The cast throws InvalidCastException for any condition that is not an
            // EffectValueCondition.
            var valueCondition = (EffectValueCondition) condition;

            int effectDataAmount = context.EffectData.GetValue((int) valueCondition.EffectValue);

            int checkAmount = valueCondition.ValueAmount;
            StatComparisonOperator comparisonOperator = valueCondition.ComparisonOperator;

            return StatComparisonEvaluator.CompareValue(effectDataAmount, checkAmount, comparisonOperator);
        }
    }
}
