using BravoNor.Engine.Components;
using BravoNor.Engine.Utilities;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// An entity whose maximum health differs from its base maximum health.
    /// </summary>
    public class ModifiedHealthQuery : EntityQuery
    {
        /// <summary>
        /// Compares the calculated MaxHealth with its BaseValue. For example, a base of 5 raised to
        /// 7 matches, while a base of 5 left at 5 does not.
        /// </summary>
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            Health health = entity.GetComponent<Health>();
            return health != null && ModifiableIntCalculator.CalculateValue(health.MaxHealth) != health.MaxHealth.BaseValue;
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
        }
    }
}
