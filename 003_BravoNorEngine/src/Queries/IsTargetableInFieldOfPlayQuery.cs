using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// A player, or a card standing face up in a lane, that is neither dead nor in limbo.
    /// </summary>
    public class IsTargetableInFieldOfPlayQuery : EntityQuery
    {
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            bool inFieldOfPlay = entity.HasComponent<Player>() || (QueryHelper.GetLaneIds(entity).Count > 0 && !entity.HasComponent<Lane>());
            return inFieldOfPlay && !entity.HasComponent<FaceDown>() && !entity.HasComponent<Dead>() && !entity.HasComponent<InLimbo>();
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
        }
    }
}
