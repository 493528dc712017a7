/*
 * Sends WebRequests over HTTP and applies their retry policy, keeping one
 * OutstandingWebRequestState per in-flight request in a dictionary keyed by the request. Process
 * registers the request and returns a WrappedCancelable that stays the caller's handle across all
 * attempts. Its inner Cancelable is swapped for the current HTTP call, forced failure or retry
 * delay. Successes remove the entry and go to the ResponseHandler. Failures either start another
 * attempt, at once or after RetryWaitTimeSeconds, or, once retries run out, remove the entry and
 * deliver the error. A failure for a request no longer in the table goes to the handler without a
 * retry.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    public class JsonWebRequestProcessor : WebRequestProcessor
    {
        private readonly Dictionary<WebRequest, OutstandingWebRequestState> OutstandingWebRequests = new Dictionary<WebRequest, OutstandingWebRequestState>();

        [Inject]
        public HttpFactory HttpFactory { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        [Inject]
        public HttpResponseDelegateFactory ResponseDelegateFactory { private get; set; }

        [Inject]
        public CancelableDelayHandler CancelableDelayHandler { private get; set; }

        [Inject]
        public IRoutineRunner RoutineRunner { private get; set; }

        public Cancelable Process(WebRequest request)
        {
            if (OutstandingWebRequests.ContainsKey(request))
            {
                // Each request object can be in flight only once, so a second Process call before
                // success, final failure or cancellation throws.
                throw new Exception("Attempting to Process an in-flight WebRequest");
            }
            var wrappedCancelable = new WrappedCancelable
            {
                RequestProcessor = this,
                Request = request
            };
            // How the retry budget works: RetryCount 0 makes the first failure final, and
            // RetryCount 2 allows two resends, which is three attempts in all.
            var outstandingWebRequestState = new OutstandingWebRequestState()
            {
                CurrentCancelableHttpRequest = wrappedCancelable,
                RemainingRetryCount = request.RetryCount
            };
            OutstandingWebRequests[request] = outstandingWebRequestState;
            Cancelable cancelableRequest = SendRequest(request);
            // The caller's handle stays the same across retries; only its inner Cancelable is
            // swapped, so a retry already started during SendRequest keeps its own.
            wrappedCancelable.Cancelable = wrappedCancelable.Cancelable ?? cancelableRequest;
            return wrappedCancelable;
        }

        private Cancelable SendRequest(WebRequest request)
        {
            // Forced failures come first. With ForcedRetryCount 2 and RetryCount 3, the first two
            // attempts fail without network traffic and each uses one retry. The third attempt is
            // a real HTTP request with one retry left.
            if (request.ForcedRetryCount > 0)
            {
                return CreateAndStartForcedRetry(request);
            }
            else
            {
                return CreateAndStartHttpRequest(request);
            }
        }

        private Cancelable CreateAndStartHttpRequest(WebRequest request)
        {
            // Headers are rebuilt on every attempt, so each retry runs every header provider
            // again.
            var headers = BuildHeadersFromRequest(request);
            var http = request.DontUseUnity ? HttpFactory.CreateWithoutUsingUnity() : HttpFactory.CreateUsingOnlyUnity();
            if (request.IsPost)
            {
                // Both callbacks capture the request, so the shared success and failure handlers
                // can find its outstanding entry.
                return DoPost(http, request.Url, request.RequestBody, headers, response => HandleRequestSuccess(request, response), errorDto => HandleRequestFailure(request, errorDto));
            }
            else
            {
                return DoGet(http, request.Url, headers, response => HandleRequestSuccess(request, response), errorDto => HandleRequestFailure(request, errorDto));
            }
        }

        private Cancelable CreateAndStartForcedRetry(WebRequest request)
        {
            // The failure handler is passed as the callback, so a forced failure is counted and
            // retried exactly like a failed HTTP response.
            var forcedRetryCancelable = new ForcedRetryCancelable(RoutineRunner, ChannelLogger, request, HandleRequestFailure);
            forcedRetryCancelable.Start();
            return forcedRetryCancelable;
        }

        protected void ReprocessRequest(WebRequest request)
        {
            if (!IsAnOutstanding(request))
            {
                throw new Exception("Attempting to re-process a WebRequest that is not in-flight");
            }
            OutstandingWebRequestState outstandingWebRequestState = OutstandingWebRequests[request];
            // The inner cancelable is noted before resending, so the code can tell afterwards
            // whether SendRequest already finished synchronously.
            Cancelable previousCancelable = outstandingWebRequestState.CurrentCancelableHttpRequest.Cancelable;
            Cancelable cancelableRequest = SendRequest(request);
            OutstandingWebRequestState currentState;
            // If the send completed at once, the entry may be gone after a success or final
            // failure, or a nested retry may have replaced the inner cancelable. In either case
            // the newer state is kept and this attempt's handle is dropped.
            if (!OutstandingWebRequests.TryGetValue(request, out currentState) || currentState != outstandingWebRequestState
                || !ReferenceEquals(outstandingWebRequestState.CurrentCancelableHttpRequest.Cancelable, previousCancelable))
            {
                return;
            }
            outstandingWebRequestState.CurrentCancelableHttpRequest.IsRetrying = true;
            outstandingWebRequestState.CurrentCancelableHttpRequest.Cancelable = cancelableRequest;
        }

        private Dictionary<string, string> BuildHeadersFromRequest(WebRequest request)
        {
            var headers = new Dictionary<string, string>();
            if (request.HeaderProviders != null)
            {
                foreach (var headerProvider in request.HeaderProviders)
                {
                    headerProvider.AddHeaders(headers);
                }
            }
            return headers;
        }

        private void HandleRequestSuccess(WebRequest request, string successBody)
        {
            // The entry is removed before the handler runs, so the handler can Process the same
            // request again without hitting the in-flight check.
            RemoveRequest(request);
            request.ResponseHandler.HandleSuccessResponse(successBody);
        }

        public void RemoveRequest(WebRequest request)
        {
            // Clearing IsRetrying lets a caller holding the WrappedCancelable see that no attempt
            // is pending after a success or a cancellation.
            if (IsAnOutstanding(request))
            {
                OutstandingWebRequests[request].CurrentCancelableHttpRequest.IsRetrying = false;
                OutstandingWebRequests.Remove(request);
            }
        }

        private void HandleRequestFailure(WebRequest request, ServerErrorResponseDto errorDto)
        {
            // Only requests still in the table are retried. Others, such as a cancelled one,
            // report the error straight to the handler.
            if (IsAnOutstanding(request))
            {
                DecideToRetryOrNot(request, errorDto);
                return;
            }
            request.ResponseHandler.HandleErrorResponse(errorDto);
        }

        private bool IsAnOutstanding(WebRequest request)
        {
            return OutstandingWebRequests.ContainsKey(request);
        }

        private void DecideToRetryOrNot(WebRequest request, ServerErrorResponseDto errorDto)
        {
            var outstandingWebRequestState = OutstandingWebRequests[request];
            if (ShouldStopTrying(outstandingWebRequestState))
            {
                CleanupAndFireFinalErrorDelegate(request, errorDto);
                return;
            }
            // RetryLogger sees each error that leads to a retry, while the final error goes only
            // to the response handler.
            request.RetryLogger(errorDto);
            RetryRequest(request, outstandingWebRequestState);
        }

        private void RetryRequest(WebRequest request, OutstandingWebRequestState state)
        {
            // The count drops before the resend, so DecideToRetryOrNot sees zero when the last
            // allowed retry fails.
            state.RemainingRetryCount--;
            if (request.RetryWaitTimeSeconds > 0)
            {
                WaitThenReprocessRequest(request, request.RetryWaitTimeSeconds);
            }
            else
            {
                ReprocessRequest(request);
            }
        }

        private void CleanupAndFireFinalErrorDelegate(WebRequest request, ServerErrorResponseDto errorDto)
        {
            // Removing the entry first lets the error handler Process the same request again.
            OutstandingWebRequests.Remove(request);
            request.ResponseHandler.HandleErrorResponse(errorDto);
        }

        private static bool ShouldStopTrying(OutstandingWebRequestState state)
        {
            return state.RemainingRetryCount == 0;
        }

        private void WaitThenReprocessRequest(WebRequest request, float seconds)
        {
            // During the wait, the delay handle becomes the inner cancelable, so cancelling the
            // WrappedCancelable cancels the pending retry.
            var cancelable = CancelableDelayHandler.Delay(seconds, () => OnReprocessDelayComplete(request));
            WrappedCancelable wrappedCancelable = OutstandingWebRequests[request].CurrentCancelableHttpRequest;
            wrappedCancelable.IsRetrying = true;
            wrappedCancelable.Cancelable = cancelable;
        }

        private void OnReprocessDelayComplete(WebRequest request)
        {
            ReprocessRequest(request);
        }

        protected virtual Cancelable DoGet(IHttp http, string url, Dictionary<string, string> headers, Action<string> onSuccess, Action<ServerErrorResponseDto> onFailure)
        {
            // The message is built inside a lambda, so the formatting runs only when the logger
            // invokes it.
            ChannelLogger.LogVerbose("NET",
                () => string.Format("[JsonWebRequestProcessor] DoGet\n  url: {0}\n  headers: {1}", url, headers.ToDebugString()));
            HttpResponseDelegate responseDelegate = GenerateHttpResponseDelegate(url, onSuccess, onFailure);
            return http.Get(url, responseDelegate, headers);
        }

        protected virtual Cancelable DoPost(IHttp http, string url, string body, Dictionary<string, string> headers, Action<string> onSuccess, Action<ServerErrorResponseDto> onFailure)
        {
            ChannelLogger.LogVerbose("NET",
                () => string.Format("[JsonWebRequestProcessor] DoPost\n  url: {0}\n  body: {1}\n  headers: {2}", url, body, headers.ToDebugString()));
            HttpResponseDelegate responseDelegate = GenerateHttpResponseDelegate(url, onSuccess, onFailure);
            return http.Post(url, body, responseDelegate, headers);
        }

        private HttpResponseDelegate GenerateHttpResponseDelegate(string url, Action<string> onSuccess, Action<ServerErrorResponseDto> onFailure)
        {
            return ResponseDelegateFactory.GenerateHttpResponseDelegate(url, onSuccess, onFailure);
        }

        protected class WrappedCancelable : Cancelable
        {
            public Cancelable Cancelable;
            public JsonWebRequestProcessor RequestProcessor;
            public WebRequest Request;

            public bool IsRetrying { get; set; }

            public void Cancel()
            {
                // Cancel reaches whatever the current attempt is, whether an HTTP call, a forced
                // failure or a retry delay, and then drops the outstanding entry.
                Cancelable.Cancel();
                RequestProcessor.RemoveRequest(Request);
            }
        }

        /// <summary>
        /// Holds the caller-facing handle and the retries left. ReprocessRequest compares these
        /// objects by reference to detect a replaced entry.
        /// </summary>
        protected class OutstandingWebRequestState
        {
            public WrappedCancelable CurrentCancelableHttpRequest;
            public int RemainingRetryCount;
        }
    }
}
