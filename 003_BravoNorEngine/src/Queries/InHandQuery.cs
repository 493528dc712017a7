using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// A card held in a hand.
    /// </summary>
    public class InHandQuery : EntityQuery
    {
        /// <summary>
        /// Having a HandElement is not enough. Its HandEntityId must also differ from
        /// Entity.INVALID_ID.
        /// </summary>
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            HandElement element = entity.GetComponent<HandElement>();
            return element != null && element.HandEntityId != Entity.INVALID_ID;
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
        }
    }
}
