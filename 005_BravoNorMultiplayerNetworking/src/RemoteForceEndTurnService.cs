using BravoNor.Core.Services;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public class RemoteForceEndTurnService : RemoteService<LocalForceEndTurnService>, ForceEndTurnService
    {
        /// <summary>
        /// Sent under the shared PVP_PLAY type, not a type of its own.
        /// </summary>
        public RemoteForceEndTurnService() : base(EnvelopeMessageDataType.PVP_PLAY)
        {
        }
    }
}
