/*
 * Adapts the IHttp interface onto a StrangeIoC view. Each Get or Post asks the injected
 * HttpFactory for a client built without Unity, then forwards its arguments and returns that
 * client's Cancelable unchanged. No client is kept between calls, so every request goes through
 * CreateWithoutUsingUnity again.
 */
using BravoNor.Multiplayer.Networking;
using strange.extensions.mediation.impl;
using System.Collections.Generic;

namespace Assets.Scripts.Draper
{
    public class NotUnityStringPoster : View, IHttp {
        [Inject] public HttpFactory HttpFactory { private get; set; }

        /// <summary>
        /// Called once per request, so each Cancelable belongs to the client fetched for that call.
        /// </summary>
        private IHttp GetHttp()
        {
            return HttpFactory.CreateWithoutUsingUnity();
        }

            public Cancelable Get(string url, HttpResponseDelegate responseDelegate)
            {
                return GetHttp().Get(url, responseDelegate);
            }

            public Cancelable Post(string url, string body, HttpResponseDelegate responseDelegate)
            {
                return GetHttp().Post(url, body, responseDelegate);
            }

            public Cancelable Post(string url, string body, HttpResponseDelegate responseDelegate, Dictionary<string, string> headers) {
                return GetHttp().Post(url, body, responseDelegate, headers);
            }

            public Cancelable Get(string url, HttpResponseDelegate responseDelegate, Dictionary<string, string> headers)
            {
                return GetHttp().Get(url, responseDelegate, headers);
            }
    }
}
