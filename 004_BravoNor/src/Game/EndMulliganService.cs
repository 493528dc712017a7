using BravoNor.Engine;

namespace BravoNor.Core.Services
{
    /// <summary>
    /// Adds no members to Service; it only gives this service its own type.
    /// </summary>
    public interface EndMulliganService : Service
    {
    }
}
