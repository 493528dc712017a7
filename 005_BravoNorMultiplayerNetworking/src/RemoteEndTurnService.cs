using BravoNor.Core.Services;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public class RemoteEndTurnService : RemoteService<LocalEndTurnService>, EndTurnService
    {
        /// <summary>
        /// Has its own envelope type, unlike plays sent as PVP_PLAY.
        /// </summary>
        public RemoteEndTurnService() : base(EnvelopeMessageDataType.PVP_ENDTURN)
        {
        }
    }
}
