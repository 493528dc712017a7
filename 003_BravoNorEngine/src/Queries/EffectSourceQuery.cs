using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// An effect entity that belongs to the source of the effect being evaluated.
    /// </summary>
    public class EffectSourceQuery : EntityQuery
    {
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            EffectEntity effectEntity = entity.GetComponent<EffectEntity>();
            return effectEntity != null && effectEntity.SourceId == context.SourceId;
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
        }
    }
}
