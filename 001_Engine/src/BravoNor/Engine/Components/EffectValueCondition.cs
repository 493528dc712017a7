using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;

namespace BravoNor.Engine.Components
{
    /// <summary>
    /// Conditional based on comparative values of the in-progress effect.
    /// </summary>
    public class EffectValueCondition : Component, Condition
    {
        /// <summary>
        /// The property or stat of the effect to compare.
        /// </summary>
        public EffectValue EffectValue { get; set; }

        /// <summary>
        /// The required amount to pass the condition.
        /// </summary>
        public int ValueAmount { get; set; }

        /// <summary>
        /// Method of comparison between the <see cref="EffectValue"/> and the <see cref="ValueAmount"/>.
        /// </summary>
        public StatComparisonOperator ComparisonOperator { get; set; }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            EffectValue = EffectValue.None;
            ValueAmount = 0;
            ComparisonOperator = StatComparisonOperator.Equal;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            EffectValue = ((EffectValueCondition)source).EffectValue;
            ValueAmount = ((EffectValueCondition)source).ValueAmount;
            ComparisonOperator = ((EffectValueCondition)source).ComparisonOperator;
        }
    }
}
