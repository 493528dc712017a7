using BravoNor.Engine.Queries;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// Methods from ANY specified queries must be true.
    /// </summary>
    public class CompositeAnyQuery : CompositeQuery
    {
    }
}
