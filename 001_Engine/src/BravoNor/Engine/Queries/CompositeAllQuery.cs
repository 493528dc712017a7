using BravoNor.Engine.Queries;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// Methods from ALL specified queries must be true.
    /// </summary>
    public class CompositeAllQuery : CompositeQuery
    {
    }
}
