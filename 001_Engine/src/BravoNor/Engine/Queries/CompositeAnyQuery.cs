using BravoNor.Engine.Queries;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// Methods from ANY specified queries must be true.
    /// </summary>
    public class CompositeAnyQuery : CompositeQuery
    {
        /// <summary>
        /// True when at least one child matches, so no children means no match.
        /// </summary>
        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            foreach (EntityQuery query in Queries)
            {
                if (query.Matches(entity, context))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
