using BravoNor.Core.Services;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public class RemotePlayCardService : RemoteService<LocalPlayCardService>, PlayCardService
    {
        /// <summary>
        /// Sent under the shared PVP_PLAY type, not a type of its own.
        /// </summary>
        public RemotePlayCardService() : base(EnvelopeMessageDataType.PVP_PLAY)
        {
        }
    }
}
