using System;
using System.Collections.Generic;
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;
using BravoNor.Identity;
using BravoNor.Multiplayer.Config;

namespace BravoNor.Multiplayer.Networking
{
    /// <summary>
    /// Builds WebRequests whose response handler turns the reply into the caller's callbacks.
    /// Requests are built without retries; callers set the retry fields themselves.
    /// </summary>
    public class WebRequestFactory
    {
        public const string CONTENT_TYPE_HEADER = "Content-Type";
        public const string JSON_CONTENT_TYPE = "application/json";
        public const string AUTH_TOKEN_HEADER = "Authorization";
        public const string AUTH_TOKEN_PREFIX = "Bearer ";
        public const string CLIENT_VERSION_HEADER = "X-Client-Version";

        [Inject]
        public JsonClassDeserializationWrapper JsonSerializer { private get; set; }

        [Inject]
        public AuthTokenProvider AuthTokenProvider { private get; set; }

        [Inject]
        public BuildInfoProvider BuildInfoProvider { private get; set; }

        public virtual WebRequest CreateStringGetRequest(string url, Action<string> onSuccess, Action<ServerErrorResponseDto> onFailure)
        {
            // A GET carries a null body.
            return CreateRequest(url, null, false, new ActionResponseHandler(onSuccess, onFailure));
        }

        public virtual WebRequest CreateStringPostRequest(string url, string body, bool isJson, Action<string> onSuccess, Action<ServerErrorResponseDto> onFailure)
        {
            var request = CreateRequest(url, body, true, new ActionResponseHandler(onSuccess, onFailure));
            if (isJson)
            {
                // Only JSON posts get a Content-Type here. Others leave it to the sending layer.
                request.HeaderProviders.Add(new HeaderValueProvider(CONTENT_TYPE_HEADER, () => JSON_CONTENT_TYPE));
            }
            return request;
        }

        /// <summary>
        /// An empty post whose reply body is not needed.
        /// </summary>
        public virtual WebRequest CreateStringPostRequest(string url, Action onSuccess, Action<ServerErrorResponseDto> onFailure)
        {
            // The post has an empty body and no Content-Type. The reply body is ignored.
            return CreateRequest(url, string.Empty, true, new ActionResponseHandler(body => onSuccess(), onFailure));
        }

        public virtual WebRequest CreateSerializedJsonGetRequest<TResponse>(string url, Action<TResponse> onSuccess, Action<ServerErrorResponseDto> onFailure)
        {
            return CreateStringGetRequest(url, CreateResponseDeserializer(url, onSuccess, onFailure), onFailure);
        }

        public virtual WebRequest CreateSerializedJsonPostRequest<TResponse>(string url, Action<TResponse> onSuccess, Action<ServerErrorResponseDto> onFailure)
        {
            // An empty JSON object is sent so the server still gets a JSON body.
            return CreateStringPostRequest(url, "{}", true, CreateResponseDeserializer(url, onSuccess, onFailure), onFailure);
        }

        public virtual WebRequest CreateSerializedJsonPostRequest<TRequest, TResponse>(string url, TRequest body, Action<TResponse> onSuccess, Action<ServerErrorResponseDto> onFailure)
        {
            // Serialized with the same wrapper that reads the reply.
            var serializedBody = JsonSerializer.Serialize(typeof(TRequest), body);
            return CreateStringPostRequest(url, serializedBody, true, CreateResponseDeserializer(url, onSuccess, onFailure), onFailure);
        }

        /// <summary>
        /// The token is read when the request is sent, so a retry carries the token current then.
        /// </summary>
        public virtual void AddAuthTokenHeaders(WebRequest request)
        {
            // The prefix ends in a space. A null token gives just "Bearer ", since string
            // concatenation treats null as empty.
            request.HeaderProviders.Add(new HeaderValueProvider(AUTH_TOKEN_HEADER, () => AUTH_TOKEN_PREFIX + AuthTokenProvider.GetCurrentAuthToken()));
        }

        /// <summary>
        /// Neither this nor the auth header is added by the Create methods. Callers add the ones
        /// they need.
        /// </summary>
        public virtual void AddVersionsHeaders(WebRequest request)
        {
            request.HeaderProviders.Add(new HeaderValueProvider(CLIENT_VERSION_HEADER, () => BuildInfoProvider.GetBuildVersion()));
        }

        static WebRequest CreateRequest(string url, string body, bool isPost, WebRequestResponseHandler handler)
        {
            return new WebRequest
            {
                Url = url,
                RequestBody = body,
                IsPost = isPost,
                RetryLogger = error => { },
                HeaderProviders = new List<WebRequestHeaderProvider>(),
                ResponseHandler = handler
            };
        }

        /// <summary>
        /// A body that does not parse into TResponse is reported through onFailure as an invalid
        /// server response.
        /// </summary>
        Action<string> CreateResponseDeserializer<TResponse>(string url, Action<TResponse> onSuccess, Action<ServerErrorResponseDto> onFailure)
        {
            return body =>
            {
                TResponse response;
                try
                {
                    response = (TResponse)JsonSerializer.Deserialize(typeof(TResponse), body);
                }
                catch (Exception e)
                {
                    onFailure(new ServerErrorResponseDto
                    {
                        ErrorDetail = "Could not parse " + typeof(TResponse).Name,
                        ErrorDebug = e.Message,
                        StatusCode = 200,
                        RequestedUrl = url
                    });
                    // onSuccess is not called after a parse failure.
                    return;
                }
                // Outside the try, so an exception thrown by onSuccess is not reported through
                // onFailure.
                onSuccess(response);
            };
        }

        class ActionResponseHandler : WebRequestResponseHandler
        {
            readonly Action<string> OnSuccess;
            readonly Action<ServerErrorResponseDto> OnFailure;

            public ActionResponseHandler(Action<string> onSuccess, Action<ServerErrorResponseDto> onFailure)
            {
                OnSuccess = onSuccess;
                OnFailure = onFailure;
            }

            public void HandleSuccessResponse(string responseBody)
            {
                OnSuccess(responseBody);
            }

            public void HandleErrorResponse(ServerErrorResponseDto errorResponse)
            {
                OnFailure(errorResponse);
            }
        }

        class HeaderValueProvider : WebRequestHeaderProvider
        {
            readonly string Name;
            readonly Func<string> Value;

            public HeaderValueProvider(string name, Func<string> value)
            {
                Name = name;
                Value = value;
            }

            public void AddHeaders(Dictionary<string, string> headerDictionary)
            {
                // A later provider with the same name overwrites an earlier one's value.
                headerDictionary[Name] = Value();
            }
        }
    }
}
