using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// The lane (or lanes) the evaluating card (self) stands in.
    /// </summary>
    public class SameLaneQuery : EntityQuery
    {
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            return entity.HasComponent<Lane>() && QueryHelper.GetLaneIds(context.GetSelfEntity()).Contains(entity.Id);
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
        }
    }
}
