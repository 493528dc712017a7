namespace BravoNor.Multiplayer.Networking
{
    /// <summary>
    /// Raw HTTP completion: the status code (0 when no answer came) and the response body.
    /// </summary>
    public delegate void HttpResponseDelegate(int status, string responseBody);
}
