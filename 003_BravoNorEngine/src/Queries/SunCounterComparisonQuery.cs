using BravoNor.Engine.Components;
using BravoNor.Engine.Utilities;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// A player whose unspent sun compares to SunCounterValue as ComparisonOperator says.
    /// </summary>
    public class SunCounterComparisonQuery : EntityQuery
    {
        public StatComparisonOperator ComparisonOperator;
        public int SunCounterValue;

        /// <summary>
        /// An entity without a SunCounter never matches, whatever the operator.
        /// </summary>
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            SunCounter sunCounter = entity.GetComponent<SunCounter>();
            if (sunCounter == null)
            {
                return false;
            }
            // Unspent sun is the calculated Amount minus AmountUsed. For example, 5 with 2 used
            // gives 3, and 3 is compared to SunCounterValue.
            int available = ModifiableIntCalculator.CalculateValue(sunCounter.Amount) - sunCounter.AmountUsed;
            return StatComparisonEvaluator.CompareValue(available, SunCounterValue, ComparisonOperator);
        }

        /// <summary>
        /// Equal and 0 are the values a pooled query goes back to.
        /// </summary>
        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            ComparisonOperator = StatComparisonOperator.Equal;
            SunCounterValue = 0;
        }

        /// <summary>
        /// source must be a SunCounterComparisonQuery, or the cast throws.
        /// </summary>
        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            var other = (SunCounterComparisonQuery)source;
            ComparisonOperator = other.ComparisonOperator;
            SunCounterValue = other.SunCounterValue;
        }
    }
}
