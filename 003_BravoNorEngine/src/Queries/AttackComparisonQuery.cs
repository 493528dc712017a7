using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// An entity whose current attack compares to AttackValue as ComparisonOperator says.
    /// </summary>
    public class AttackComparisonQuery : EntityQuery
    {
        public StatComparisonOperator ComparisonOperator;
        public int AttackValue;

        /// <summary>
        /// An entity without an Attack component never matches, whatever the operator. The value
        /// compared is what CalculateAttack returns.
        /// </summary>
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            Attack attack = entity.GetComponent<Attack>();
            return attack != null && StatComparisonEvaluator.CompareValue(attack.CalculateAttack(), AttackValue, ComparisonOperator);
        }

        /// <summary>
        /// Equal and 0 are the values a pooled query goes back to.
        /// </summary>
        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            ComparisonOperator = StatComparisonOperator.Equal;
            AttackValue = 0;
        }

        /// <summary>
        /// source must be an AttackComparisonQuery, or the cast throws.
        /// </summary>
        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            var other = (AttackComparisonQuery)source;
            ComparisonOperator = other.ComparisonOperator;
            AttackValue = other.AttackValue;
        }
    }
}
