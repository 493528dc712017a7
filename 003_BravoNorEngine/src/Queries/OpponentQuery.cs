using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// A player other than the player of the evaluating card (self).
    /// </summary>
    public class OpponentQuery : EntityQuery
    {
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            return entity.HasComponent<Player>() && entity.Id != QueryHelper.GetPlayerId(context.GetSelfEntity());
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
        }
    }
}
