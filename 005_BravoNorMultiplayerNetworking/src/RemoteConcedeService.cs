using BravoNor.Core.Services;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public class RemoteConcedeService : RemoteService<LocalConcedeService>, ConcedeService
    {
        /// <summary>
        /// Sent under the shared PVP_PLAY type, not a type of its own.
        /// </summary>
        public RemoteConcedeService() : base(EnvelopeMessageDataType.PVP_PLAY)
        {
        }
    }
}
