using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// An entity whose damage taken compares to DamageTakenValue as ComparisonOperator says.
    /// </summary>
    public class DamageTakenComparisonQuery : EntityQuery
    {
        public StatComparisonOperator ComparisonOperator;
        public int DamageTakenValue;

        /// <summary>
        /// Reads Health.CurrentDamage rather than remaining health. An entity without a Health
        /// component never matches.
        /// </summary>
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            Health health = entity.GetComponent<Health>();
            return health != null && StatComparisonEvaluator.CompareValue(health.CurrentDamage, DamageTakenValue, ComparisonOperator);
        }

        /// <summary>
        /// Equal and 0 are the values a pooled query goes back to.
        /// </summary>
        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            ComparisonOperator = StatComparisonOperator.Equal;
            DamageTakenValue = 0;
        }

        /// <summary>
        /// source must be a DamageTakenComparisonQuery, or the cast throws.
        /// </summary>
        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            var other = (DamageTakenComparisonQuery)source;
            ComparisonOperator = other.ComparisonOperator;
            DamageTakenValue = other.DamageTakenValue;
        }
    }
}
