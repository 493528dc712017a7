using System.Collections.Generic;

namespace BravoNor.Multiplayer.Networking
{
    public interface WebRequestHeaderProvider
    {
        /// <summary>
        /// Writes this provider's headers into the dictionary the caller passes in.
        /// </summary>
        void AddHeaders(Dictionary<string, string> headerDictionary);
    }
}
