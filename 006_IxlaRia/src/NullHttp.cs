/*
 * IHttp implementation that does nothing: every Get and Post returns a null Cancelable and never
 * calls the response delegate, so a caller waiting on a reply gets none.
 */
using System.Collections.Generic;

using BravoNor.Multiplayer.Networking;

public class NullHttp : IHttp
{
    public Cancelable Get(string url, HttpResponseDelegate responseDelegate) { return null; }

    public Cancelable Get(string url, HttpResponseDelegate responseDelegate, Dictionary<string, string> headers) { return null; }

    public Cancelable Post(string Url, string Body, HttpResponseDelegate ResponseDelegate) { return null; }

    public Cancelable Post(string Url, string Body, HttpResponseDelegate ResponseDelegate, Dictionary<string, string> headers) { return null; }
}
