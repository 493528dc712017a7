/*
 * Sends one ping as a non-POST request with no retries. The callbacks are wrapped in a
 * PingResponseHandler that shares the injected stopwatch.
 */
using BravoNor.Multiplayer.Networking;
using BravoNor.Utilities;
using BravoNor.Engine.Dtos;

namespace BravoNor.Matchmaking
{
    public class WebRequestPingSender : PingSender
    {
        [Inject]
        public WebRequestProcessor Processor { private get; set; }

        [Inject]
        public Stopwatch Watch { private get; set; }

        public void Send(string url, PingStatsHandler onComplete, System.Action<ServerErrorResponseDto> onError)
        {
            var handler = new PingResponseHandler(Watch, onComplete, onError);
            var request = new WebRequest
            {
                DontUseUnity = true,
                IsPost = false,
                RequestBody = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa",
                RetryCount = 0,
                RetryWaitTimeSeconds = 0, //no retrying for the ping.
                Url = url,
                ResponseHandler = handler
            };
            // The snapshot is taken right before processing, so timing starts at the request. A
            // second Send before the first answers takes a new snapshot on the same stopwatch.
            Watch.SnapshotTime();
            Processor.Process(request);
        }
    }
}
