/*
 * Wraps another IHttp so that every request's round-trip time is recorded under its URL. Each call
 * builds a replacement response delegate before passing the request to the wrapped client.
 */
using BravoNor.Multiplayer.Networking;

namespace BravoNor.AutomationServer
{
    public class TimedHttp : IHttp
    {
        private readonly IHttp WrappedHttp;
        private readonly AutomationTimeRecorder TimeRecorder;

        public TimedHttp(IHttp wrappedHttp, AutomationTimeRecorder timeRecorder)
        {
            WrappedHttp = wrappedHttp;
            TimeRecorder = timeRecorder;
        }

        /// <summary>
        /// All four overloads wrap the delegate first and then delegate to the matching call on the
        /// wrapped client, passing url, body and headers unchanged.
        /// </summary>
        public Cancelable Get(string url, HttpResponseDelegate responseDelegate)
        {
            var timedDelegate = CreateDelegate(url, responseDelegate);
            return WrappedHttp.Get(url, timedDelegate);
        }

        public Cancelable Get(string url, HttpResponseDelegate responseDelegate, System.Collections.Generic.Dictionary<string, string> headers)
        {
            var timedDelegate = CreateDelegate(url, responseDelegate);
            return WrappedHttp.Get(url, timedDelegate, headers);
        }

        public Cancelable Post(string url, string body, HttpResponseDelegate responseDelegate)
        {
            var timedDelegate = CreateDelegate(url, responseDelegate);
            return WrappedHttp.Post(url, body, timedDelegate);
        }

        public Cancelable Post(string url, string body, HttpResponseDelegate responseDelegate, System.Collections.Generic.Dictionary<string, string> headers)
        {
            var timedDelegate = CreateDelegate(url, responseDelegate);
            return WrappedHttp.Post(url, body, timedDelegate, headers);
        }

        /// <summary>
        /// The start time is taken when the delegate is created, just before the request is sent.
        /// The duration is recorded when the response arrives, before the caller's delegate runs. A
        /// request that never calls back records nothing.
        /// </summary>
        private HttpResponseDelegate CreateDelegate(string url, HttpResponseDelegate wrappedDelegate)
        {
            var startTime = TimeRecorder.GetCurrentTime();
            var retVal = new HttpResponseDelegate((status, responseBody) =>
            {
                TimeRecorder.RecordTime(url, startTime);
                wrappedDelegate(status, responseBody);
            });
            return retVal;
        }
    }
}
