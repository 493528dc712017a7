using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// A card that stands in a lane with the target of the effect, the target included.
    /// </summary>
    public class SameLaneAsTargetQuery : EntityQuery
    {
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            return !entity.HasComponent<Lane>() && QueryHelper.SharesLane(entity, context.GetTargetEntity());
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
        }
    }
}
