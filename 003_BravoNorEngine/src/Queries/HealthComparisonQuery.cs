using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// An entity whose current health compares to HealthValue as ComparisonOperator says.
    /// </summary>
    public class HealthComparisonQuery : EntityQuery
    {
        public StatComparisonOperator ComparisonOperator;
        public int HealthValue;

        /// <summary>
        /// Compares the value CalculateHealth returns, not damage taken. An entity without a Health
        /// component never matches.
        /// </summary>
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            Health health = entity.GetComponent<Health>();
            return health != null && StatComparisonEvaluator.CompareValue(health.CalculateHealth(), HealthValue, ComparisonOperator);
        }

        /// <summary>
        /// Equal and 0 are the values a pooled query goes back to.
        /// </summary>
        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            ComparisonOperator = StatComparisonOperator.Equal;
            HealthValue = 0;
        }

        /// <summary>
        /// source must be a HealthComparisonQuery, or the cast throws.
        /// </summary>
        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            var other = (HealthComparisonQuery)source;
            ComparisonOperator = other.ComparisonOperator;
            HealthValue = other.HealthValue;
        }
    }
}
