using BravoNor.Core.Services;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public class RemoteSelectTargetService : RemoteService<LocalSelectTargetService>, SelectTargetService
    {
        /// <summary>
        /// Has its own envelope type, unlike plays sent as PVP_PLAY.
        /// </summary>
        public RemoteSelectTargetService() : base(EnvelopeMessageDataType.PVP_SELECTTARGET)
        {
        }
    }
}
