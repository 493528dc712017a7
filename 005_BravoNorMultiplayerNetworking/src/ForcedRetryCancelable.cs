/*
 * Simulates a failed web request. Start uses up one of the request's forced retries and starts a
 * coroutine that, one step later, reports a ServerErrorResponseDto with the ForcedFailure code to
 * the callback unless Cancel was called first. JsonWebRequestProcessor passes its failure handler
 * as that callback, so each forced failure goes through the normal retry logic.
 */
using System.Collections;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    public class ForcedRetryCancelable : Cancelable
    {
        private readonly IRoutineRunner RoutineRunner;
        private readonly ChannelLogger Logger;
        private readonly WebRequest Request;
        private readonly System.Action<WebRequest, ServerErrorResponseDto> Callback;
        bool IsCancelled = false;

        public ForcedRetryCancelable(IRoutineRunner routineRunner, ChannelLogger logger, WebRequest request, System.Action<WebRequest, ServerErrorResponseDto> callback)
        {
            RoutineRunner = routineRunner;
            Logger = logger;
            Request = request;
            Callback = callback;
        }

        public void Start()
        {
            // Decrementing here means the next send of the same request sees one fewer forced
            // failure, and once the count is zero the processor sends a real HTTP request.
            Request.ForcedRetryCount--;
            RoutineRunner.StartCoroutine(WaitOneFrameThenCompete());
        }

        private IEnumerator WaitOneFrameThenCompete()
        {
            yield return null;
            if (!IsCancelled)
            {
                Complete();
            }
        }

        private void Complete()
        {
            Logger.LogDebug("NET", "Forced failure of " + Request.Url);
            var errorDTO = new ServerErrorResponseDto
            {
                ErrorCode = ServerErrorResponseDto.ErrorCodes.ForcedFailure
            };
            Callback(Request, errorDTO);
        }

        public bool IsRetrying
        {
            get { return true; }
        }

        public void Cancel()
        {
            IsCancelled = true;
        }
    }
}
