using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// An entity that the evaluating card (self) dealt lethal damage to.
    /// </summary>
    public class KilledByMeQuery : EntityQuery
    {
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            LethalDamageList lethalDamage = entity.GetComponent<LethalDamageList>();
            return lethalDamage != null && lethalDamage.PotentialKillers.Contains(context.SelfId);
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
        }
    }
}
