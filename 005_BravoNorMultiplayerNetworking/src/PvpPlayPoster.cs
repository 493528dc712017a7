/*
 * Sends plays one at a time in the order they were posted. Each Post enqueues the request and
 * starts it only if the queue was empty before. The request at the head stays queued while it is
 * in flight. HandlePostComplete removes the head and starts the next request. Errors are reported
 * as SendPlayPartialError through the state handler.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine.Dtos;
using System.Collections.Generic;
using strange.extensions.injector.api;

namespace BravoNor.Multiplayer.Networking
{
    public class PvpPlayPoster
    {
        struct PlayRequest
        {
            public readonly string Url;
            public readonly string Data;

            public PlayRequest(string url, string data)
            {
                Url = url;
                Data = data;
            }
        }
        
        /// <summary>
        /// The head is the request being sent; it is removed only in HandlePostComplete, not when
        /// it is sent.
        /// </summary>
        readonly Queue<PlayRequest> Requests = new Queue<PlayRequest>();

        [Inject] public PvpDataPoster Poster { private get; set; }
        [Inject] public GameStateUpdateHandler StateUpdateHandler { private get; set; }
        [Inject] public PvpRetryParametersFactory RetryParametersFactory { private get; set; }

        public virtual void Post(string url, string data)
        {
            var playRequest = new PlayRequest(url, data);
            Requests.Enqueue(playRequest);

            if (NotCurrentlyPosting())
            {
                PostNextInQueue();
            }
        }

        void HandleError(ServerErrorResponseDto serverErrorResponse)
        {
            var gameError = new GameError(GameErrorCode.SendPlayPartialError);

            StateUpdateHandler.HandleSendPlayError(gameError, serverErrorResponse);
        }

        bool NotCurrentlyPosting()
        {
            // Called right after enqueueing, so a count of 1 means the new request is alone and
            // nothing is in flight. Example: with one play in flight, a second Post makes the
            // count 2 and simply waits.
            return Requests.Count <= 1;
        }

        public virtual void HandlePostComplete()
        {
            // Guards a completion call with nothing queued, so Dequeue does not throw
            // InvalidOperationException on an empty queue.
            if (Requests.Count <= 0)
            {
                return;
            }

            Requests.Dequeue();

            if (Requests.Count > 0)
            {
                PostNextInQueue();
            }
        }

        void PostNextInQueue()
        {
            var nextPlayRequest = Requests.Peek();
            // Uses the play-sending retry settings, unlike init and message polling, which use the
            // play-polling ones.
            var retryData = RetryParametersFactory.GetPlaySendingRetryParameters();
            Poster.Post(nextPlayRequest.Url, nextPlayRequest.Data, HandleError, retryData);
        }
    }
}
