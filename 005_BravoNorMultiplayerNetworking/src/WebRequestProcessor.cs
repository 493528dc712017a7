namespace BravoNor.Multiplayer.Networking
{
    public interface WebRequestProcessor
    {
        /// <summary>
        /// Starts processing the request and returns a Cancelable for it.
        /// </summary>
        Cancelable Process(WebRequest request);
    }
}
