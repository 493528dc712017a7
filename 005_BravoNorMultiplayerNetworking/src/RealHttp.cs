using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    /// <summary>
    /// IHttp over .NET's HttpClient (file addresses read the local file). The request runs off the frame loop; a coroutine on the
    /// routine runner waits for it and calls the delegate on the frame loop. A request that gets
    /// no answer reports status 0 and an empty body.
    /// </summary>
    public class RealHttp : IHttp
    {
        public const string CONTENT_TYPE_HEADER = "Content-Type";
        public const string DEFAULT_CONTENT_TYPE = "text/plain";

        /// <summary>
        /// One client shared by all instances. A request that takes over 30 seconds is cancelled
        /// and reported as status 0.
        /// </summary>
        static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        readonly IRoutineRunner RoutineRunner;

        public RealHttp(IRoutineRunner routineRunner)
        {
            RoutineRunner = routineRunner;
        }

        public Cancelable Get(string url, HttpResponseDelegate responseDelegate)
        {
            return Get(url, responseDelegate, null);
        }

        public Cancelable Get(string url, HttpResponseDelegate responseDelegate, Dictionary<string, string> headers)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, url), headers, responseDelegate);
        }

        public Cancelable Post(string url, string body, HttpResponseDelegate responseDelegate)
        {
            return Post(url, body, responseDelegate, null);
        }

        public Cancelable Post(string url, string body, HttpResponseDelegate responseDelegate, Dictionary<string, string> headers)
        {
            string contentType;
            // Content-Type comes from the caller's headers when given under CONTENT_TYPE_HEADER,
            // else text/plain.
            if (headers == null || !headers.TryGetValue(CONTENT_TYPE_HEADER, out contentType))
            {
                contentType = DEFAULT_CONTENT_TYPE;
            }
            var message = new HttpRequestMessage(HttpMethod.Post, url)
            {
                Content = new StringContent(body ?? string.Empty, Encoding.UTF8, contentType)
            };
            return Send(message, headers, responseDelegate);
        }

        Cancelable Send(HttpRequestMessage message, Dictionary<string, string> headers, HttpResponseDelegate responseDelegate)
        {
            if (headers != null)
            {
                foreach (var header in headers)
                {
                    // Content-Type is left out of request headers because it is already set on the
                    // content. On a GET it is dropped.
                    if (header.Key != CONTENT_TYPE_HEADER)
                    {
                        // A header the collection refuses is dropped without error.
                        message.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                }
            }
            var request = new PendingRequest(RoutineRunner);
            // The exchange starts at once. The coroutine only waits for it.
            var response = Exchange(message, request.Token);
            // Start runs before the request is returned, so Routine is set before any caller can
            // Cancel.
            request.Start(WaitForResponse(response, responseDelegate, request));
            return request;
        }

        static async Task<KeyValuePair<int, string>> Exchange(HttpRequestMessage message, CancellationToken token)
        {
            try
            {
                // As the engine's web stack does, a file address reads the local file.
                if (message.RequestUri.IsFile)
                {
                    using (message)
                    {
                        string path = message.RequestUri.LocalPath;
                        // A missing file gives 404 and an empty body.
                        return File.Exists(path)
                            ? new KeyValuePair<int, string>(200, await File.ReadAllTextAsync(path, token).ConfigureAwait(false))
                            : new KeyValuePair<int, string>(404, string.Empty);
                    }
                }
                using (message)
                using (var response = await Client.SendAsync(message, token).ConfigureAwait(false))
                {
                    // Error statuses do not throw here. Their body and code go to the delegate
                    // like a success.
                    var body = await response.Content.ReadAsStringAsync(token).ConfigureAwait(false);
                    return new KeyValuePair<int, string>((int)response.StatusCode, body);
                }
            }
            catch (Exception)
            {
                // No connection, a timeout, a cancel or an unusable address: no answer came.
                return new KeyValuePair<int, string>(0, string.Empty);
            }
        }

        static IEnumerator WaitForResponse(Task<KeyValuePair<int, string>> response, HttpResponseDelegate responseDelegate, PendingRequest request)
        {
            // As with the engine's web requests, the answer comes on a later frame, never inside the call that sent it.
            do
            {
                yield return null;
            }
            while (!response.IsCompleted);
            // A second guard beside StopCoroutine: a cancelled request never reaches the delegate.
            if (!request.IsCancelled)
            {
                // Exchange catches every exception, so the finished task holds a result and Result
                // does not throw.
                responseDelegate(response.Result.Key, response.Result.Value);
            }
        }

        class PendingRequest : Cancelable
        {
            readonly IRoutineRunner RoutineRunner;
            readonly CancellationTokenSource TokenSource = new CancellationTokenSource();
            IEnumerator Routine;

            public bool IsCancelled { get; private set; }

            public PendingRequest(IRoutineRunner routineRunner)
            {
                RoutineRunner = routineRunner;
            }

            public CancellationToken Token
            {
                get { return TokenSource.Token; }
            }

            public void Start(IEnumerator routine)
            {
                Routine = routine;
                RoutineRunner.StartCoroutine(routine);
            }

            /// <summary>
            /// Requests made here never retry.
            /// </summary>
            public bool IsRetrying
            {
                get { return false; }
            }

            /// <summary>
            /// The delegate is never called after Cancel.
            /// </summary>
            public void Cancel()
            {
                // Repeated cancels do nothing.
                if (IsCancelled) return;
                IsCancelled = true;
                // Ends the exchange, which then reports status 0. The stopped routine never passes
                // that on.
                TokenSource.Cancel();
                RoutineRunner.StopCoroutine(Routine);
            }
        }
    }
}
