using BravoNor.Core.Services;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public class RemoteMulliganService : RemoteService<LocalMulliganService>, MulliganService
    {
        /// <summary>
        /// Has its own envelope type, unlike plays sent as PVP_PLAY.
        /// </summary>
        public RemoteMulliganService() : base(EnvelopeMessageDataType.PVP_MULLIGAN)
        {
        }
    }
}
