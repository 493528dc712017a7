using System.Collections.Generic;

namespace BravoNor.Multiplayer.Networking
{
    /// <summary>
    /// Sends one HTTP request; the delegate is called once with the outcome unless the returned
    /// handle is cancelled first.
    /// </summary>
    public interface IHttp
    {
        Cancelable Get(string url, HttpResponseDelegate responseDelegate);

        Cancelable Get(string url, HttpResponseDelegate responseDelegate, Dictionary<string, string> headers);

        Cancelable Post(string url, string body, HttpResponseDelegate responseDelegate);

        Cancelable Post(string url, string body, HttpResponseDelegate responseDelegate, Dictionary<string, string> headers);
    }
}
