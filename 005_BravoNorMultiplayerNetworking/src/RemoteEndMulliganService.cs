using BravoNor.Core.Services;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public class RemoteEndMulliganService : RemoteService<LocalEndMulliganService>, EndMulliganService
    {
        /// <summary>
        /// Has its own envelope type, unlike plays sent as PVP_PLAY.
        /// </summary>
        public RemoteEndMulliganService() : base(EnvelopeMessageDataType.PVP_END_MULLIGAN)
        {
        }
    }
}
