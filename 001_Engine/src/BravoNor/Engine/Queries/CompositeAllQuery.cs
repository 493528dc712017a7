using BravoNor.Engine.Queries;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// Methods from ALL specified queries must be true.
    /// </summary>
    public class CompositeAllQuery : CompositeQuery
    {
        /// <summary>
        /// True when every child matches; with no children there is nothing to fail.
        /// </summary>
        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            foreach (EntityQuery query in Queries)
            {
                if (!query.Matches(entity, context))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
