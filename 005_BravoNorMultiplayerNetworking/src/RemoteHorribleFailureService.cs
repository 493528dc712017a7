using BravoNor.Core.Services;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public class RemoteHorribleFailureService : RemoteService<LocalHorribleFailureServie>, HorribleFailureService
    {
        /// <summary>
        /// Sent under the shared PVP_PLAY type, not a type of its own.
        /// </summary>
        public RemoteHorribleFailureService() : base(EnvelopeMessageDataType.PVP_PLAY)
        {
        }
    }
}
