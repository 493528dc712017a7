using BravoNor.Engine;

namespace BravoNor.Core.Services
{
    /// <summary>
    /// A marker for binding this service; it adds no members to Service.
    /// </summary>
    public interface PlaySuperblockCardService : Service
    {
    }
}
