using BravoNor.Core.Services;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public class RemoteStartGameService : RemoteService<LocalStartGameService>, StartGameService
    {
        /// <summary>
        /// Sent under the shared PVP_PLAY type, not a type of its own.
        /// </summary>
        public RemoteStartGameService() : base(EnvelopeMessageDataType.PVP_PLAY)
        {
        }
    }
}
