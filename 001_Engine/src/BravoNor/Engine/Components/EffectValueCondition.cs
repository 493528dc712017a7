using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;

namespace BravoNor.Engine.Components
{
    /// <summary>
    /// Conditional based on comparative values of the in-progress effect.
    /// </summary>
    public class EffectValueCondition : Component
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
    }
}
