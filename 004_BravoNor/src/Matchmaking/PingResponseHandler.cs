/*
 * Turns a ping's web response into callbacks. On success it ignores the body and reports a
 * PingStats holding the stopwatch's elapsed time under PingTime. On failure it passes the error
 * DTO straight to the error callback.
 */
using BravoNor.Multiplayer.Networking;
using BravoNor.Utilities;
using BravoNor.Engine.Dtos;

namespace BravoNor.Matchmaking
{
    public class PingResponseHandler : WebRequestResponseHandler
    {
        private readonly Stopwatch Watch;
        private readonly PingStatsHandler OnSuccess;
        private readonly System.Action<ServerErrorResponseDto> OnError;

        public PingResponseHandler(Stopwatch watch, PingStatsHandler onSuccess, System.Action<ServerErrorResponseDto> onError)
        {
            Watch = watch;
            OnSuccess = onSuccess;
            OnError = onError;
        }

        public void HandleSuccessResponse(string responseBody)
        {
            var stats = new PingStats();
            // Elapsed time counts from the stopwatch's last SnapshotTime, which
            // WebRequestPingSender takes just before processing the request.
            stats.Stats.Add(PingStats.PINGTIME_KEY, Watch.GetElapsedTime());
            OnSuccess(stats);
        }

        public void HandleErrorResponse(ServerErrorResponseDto errorDto)
        {
            OnError(errorDto);
        }
    }
}
