using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// An entity whose current attack differs from its base attack.
    /// </summary>
    public class ModifiedAttackQuery : EntityQuery
    {
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            Attack attack = entity.GetComponent<Attack>();
            return attack != null && attack.CalculateAttack() != attack.AttackValue.BaseValue;
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
        }
    }
}
