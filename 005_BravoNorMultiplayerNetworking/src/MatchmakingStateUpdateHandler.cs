using BravoNor.Core.Utilities;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    /// <summary>
    /// Told by the matchmaking client and its reply handlers how matchmaking goes.
    /// </summary>
    public interface MatchmakingStateUpdateHandler
    {
        void HandleWaitingForMatch(string timeToWait);

        void HandleMatchMade();

        void HandleMakeMatchError(ServerErrorResponseDto response);

        void HandleMatchPollingError(ServerErrorResponseDto response);

        void HandleCreateChallengeError(ServerErrorResponseDto response);

        void HandleImHereStart();

        void HandleImHereError(ServerErrorResponseDto response);

        void HandleError(GameError error);
    }
}
