using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    /// <summary>
    /// Told by the PvP client how game initialization, sent plays and received plays go.
    /// </summary>
    public interface GameStateUpdateHandler
    {
        void HandleGameInitialized();

        void HandleGameStateUpdated();

        void HandleGameInitializationError(GameError error, ServerErrorResponseDto serverErrorResponseDto);

        void HandleSendPlayError(GameError error, ServerErrorResponseDto serverErrorResponseDto);

        void HandleMessagePollError(GameError error, ServerErrorResponseDto serverErrorResponseDto);

        void HandleFailure(ServiceFailure reason);

        void HandleDuplicatePlayReceived();
    }
}
