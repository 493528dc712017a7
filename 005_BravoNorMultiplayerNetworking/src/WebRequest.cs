using System;
using System.Collections.Generic;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    /// <summary>
    /// Describes one request and how it is retried. The instance itself identifies the request
    /// while it is in flight.
    /// </summary>
    public class WebRequest
    {
        public string Url;
        public string RequestBody;
        public bool IsPost;
        public bool DontUseUnity;
        public int RetryCount;
        public int ForcedRetryCount;
        public float RetryWaitTimeSeconds;
        public Action<ServerErrorResponseDto> RetryLogger;
        public List<WebRequestHeaderProvider> HeaderProviders;
        public WebRequestResponseHandler ResponseHandler;
    }
}
