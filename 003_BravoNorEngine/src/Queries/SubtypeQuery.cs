using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// An entity of the given subtype. Needs no context, so callers may pass null.
    /// </summary>
    public class SubtypeQuery : EntityQuery
    {
        public int Subtype;

        public bool Matches(Entity entity, EntityQueryContext context)
        {
            Subtypes subtypes = entity.GetComponent<Subtypes>();
            return subtypes != null && subtypes.SubtypeList.Contains(Subtype);
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            Subtype = 0;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            var other = (SubtypeQuery)source;
            Subtype = other.Subtype;
        }
    }
}
