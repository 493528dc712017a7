/*
 * Sends a ping to an endpoint, calling back with stats on completion or with an error response.
 */
using BravoNor.Engine.Dtos;

namespace BravoNor.Matchmaking
{
    public interface PingSender
    {
        void Send(string endpoint, PingStatsHandler onComplete, System.Action<ServerErrorResponseDto> onError);
    }

    public delegate void PingStatsHandler(PingStats stats);
}
