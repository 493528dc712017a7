using BravoNor.Core.Services;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public class RemotePlaySuperblockCardService : RemoteService<LocalPlaySuperblockCardService>, PlaySuperblockCardService
    {
        /// <summary>
        /// Has its own envelope type, unlike plays sent as PVP_PLAY.
        /// </summary>
        public RemotePlaySuperblockCardService() : base(EnvelopeMessageDataType.PVP_PLAY_SUPERBLOCK)
        {
        }
    }
}
