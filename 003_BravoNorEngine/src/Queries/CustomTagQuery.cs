using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// An entity that carries the tag Tag.
    /// </summary>
    public class CustomTagQuery : EntityQuery
    {
        public string Tag;

        /// <summary>
        /// An entity without a Tags component never matches. Otherwise the result is whether
        /// TagList contains Tag.
        /// </summary>
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            Tags tags = entity.GetComponent<Tags>();
            return tags != null && tags.TagList.Contains(Tag);
        }

        /// <summary>
        /// Tag is null after pooling and has to be set again before reuse.
        /// </summary>
        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            Tag = null;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            var other = (CustomTagQuery)source;
            Tag = other.Tag;
        }
    }
}
