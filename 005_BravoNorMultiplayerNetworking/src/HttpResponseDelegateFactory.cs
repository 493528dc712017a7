/*
 * Builds the callback an HTTP client calls with a status code and a body. The callback logs the
 * response and passes the raw body to the success action when the status counts as success;
 * otherwise it turns the body into a ServerErrorResponseDto for the failure action. IsSuccess and
 * HandleFailure are virtual, so subclasses can change what counts as success and how failures are
 * reported.
 */
using System;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public class HttpResponseDelegateFactory
    {
        [Inject]
        public JsonClassDeserializationWrapper JsonSerializer { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        public HttpResponseDelegate GenerateHttpResponseDelegate(string url, Action<string> onSuccess, Action<ServerErrorResponseDto> onFailure)
        {
            return delegate(int status, string responseBody)
            {
                ChannelLogger.LogDebug("NET", "Response Received for url: " + url
                     + "\n response status code: " + status
                     + "\n response body: " + responseBody);
                if (IsSuccess(status))
                {
                    onSuccess(responseBody);
                    return;
                }
                HandleFailure(status, url, onFailure, responseBody);
            };
        }

        protected virtual bool IsSuccess(int statusCode)
        {
            // Only 200 succeeds, so a 201 or 204 reply takes the failure path and has its body
            // parsed as an error.
            return statusCode == 200;
        }

        protected virtual void HandleFailure(int statusCode, string url, Action<ServerErrorResponseDto> onFailure, string responseBody)
        {
            onFailure(TryParseErrorResponse(statusCode, url, responseBody));
        }

        private ServerErrorResponseDto TryParseErrorResponse(int statusCode, string url, string responseBody)
        {
            // An empty or null body skips parsing, and the result still carries the status code
            // and URL.
            if (string.IsNullOrEmpty(responseBody))
            {
                return new ServerErrorResponseDto
                {
                    ErrorDetail = "Empty response body",
                    StatusCode = statusCode,
                    RequestedUrl = url
                };
            }
            // Any exception while deserializing or filling the parsed object, including a null
            // result, falls through to a DTO that keeps the raw body in ErrorDebug.
            try
            {
                var responseDto = (ServerErrorResponseDto)JsonSerializer.Deserialize(typeof(ServerErrorResponseDto), responseBody);
                responseDto.StatusCode = statusCode;
                responseDto.RequestedUrl = url;
                return responseDto;
            }
            catch (Exception)
            {
                var errorResponse = new ServerErrorResponseDto()
                {
                    ErrorDetail = "Could not parse ServerErrorResponseDto",
                    ErrorDebug = responseBody,
                    StatusCode = statusCode,
                    RequestedUrl = url
                };
                return errorResponse;
            }
        }
    }
}
