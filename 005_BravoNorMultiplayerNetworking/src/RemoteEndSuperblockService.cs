using BravoNor.Core.Services;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public class RemoteEndSuperblockService : RemoteService<LocalEndSuperblockService>, EndSuperblockService
    {
        /// <summary>
        /// Has its own envelope type, unlike plays sent as PVP_PLAY.
        /// </summary>
        public RemoteEndSuperblockService() : base(EnvelopeMessageDataType.PVP_END_SUPERBLOCK)
        {
        }
    }
}
