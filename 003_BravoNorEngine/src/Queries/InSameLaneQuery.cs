using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// A card that stands in a lane with the evaluating card (self), self included.
    /// </summary>
    public class InSameLaneQuery : EntityQuery
    {
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            return !entity.HasComponent<Lane>() && QueryHelper.SharesLane(entity, context.GetSelfEntity());
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
        }
    }
}
