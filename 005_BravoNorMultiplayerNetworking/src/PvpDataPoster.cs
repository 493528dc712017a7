/*
 * Builds and sends authenticated JSON POST requests for PvP calls. Each request gets auth-token
 * and version headers plus the retry settings passed in; PostWithoutRetries passes a default
 * RetryParameters. A successful body is deserialized into a dictionary and handed to
 * HttpResponseCommandFactory, whose executable then runs. Failures go to the caller's error
 * handler. The returned Cancelable lets callers cancel the request or ask whether it is retrying.
 */
using BravoNor.Core.Serialization;
using BravoNor.Engine.Dtos;
using strange.extensions.injector.api;
using System;
using System.Collections.Generic;

namespace BravoNor.Multiplayer.Networking
{
    public class PvpDataPoster
    {
        [Inject] public WebRequestProcessor WebRequester { private get; set; }
        [Inject] public WebRequestFactory WebRequestFactory { private get; set; }
        [Inject] public HttpResponseCommandFactory ResponseHandlerFactory { private get; set; }
        [Inject] public JsonWrapper JsonWrapper { private get; set; }
        [Inject] public ServerRequestErrorLogger ServerRequestErrorLogger { private get; set; }

        public virtual Cancelable Post(
            string url,
            string data,
            Action<ServerErrorResponseDto> errorHandler,
            RetryParameters retryData)
        {
            var request = CreatePostRequest(url, data, errorHandler, retryData);

            return WebRequester.Process(request);
        }

        public virtual Cancelable PostWithoutRetries(
            string url,
            string data,
            Action<ServerErrorResponseDto> errorHandler)
        {
            var request = CreatePostRequest(url, data, errorHandler, new RetryParameters());

            return WebRequester.Process(request);
        }

        WebRequest CreatePostRequest(
            string url,
            string data,
            Action<ServerErrorResponseDto> errorHandler,
            RetryParameters retryData)
        {
            var request = WebRequestFactory.CreateStringPostRequest(url, data, true, SendToResponseHandler, errorHandler);
            WebRequestFactory.AddAuthTokenHeaders(request);
            WebRequestFactory.AddVersionsHeaders(request);
            request.RetryCount = retryData.RetryCount;
            request.ForcedRetryCount = retryData.ForcedRetryCount;
            request.RetryWaitTimeSeconds = retryData.RetryDelay;
            request.DontUseUnity = true;
            request.RetryLogger = ServerRequestErrorLogger.LogError;
            return request;
        }

        /// <summary>
        /// Runs for every successful response from any endpoint; the deserialized body is the only
        /// input to the factory, so it alone decides which executable handles it.
        /// </summary>
        void SendToResponseHandler(string body)
        {
            // The as cast yields null when the JSON is not an object, and that null is passed on
            // to the factory.
            var dict = JsonWrapper.Deserialize(body) as Dictionary<string, object>;

            ResponseHandlerFactory.Create(dict).Execute();
        }
    }
}
