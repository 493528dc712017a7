using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// An effect entity whose card is alive (see IsAliveQuery).
    /// </summary>
    public class EffectEntityOwnerIsAliveQuery : EntityQuery
    {
        /// <summary>
        /// No match when QueryHelper finds no owner. Otherwise the owner's QueryHelper.IsAlive
        /// result decides.
        /// </summary>
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            Entity owner = QueryHelper.GetEffectEntityOwner(entity, context);
            return owner != null && QueryHelper.IsAlive(owner);
        }

        /// <summary>
        /// The query has no fields, so there is nothing to reset or copy.
        /// </summary>
        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
        }
    }
}
