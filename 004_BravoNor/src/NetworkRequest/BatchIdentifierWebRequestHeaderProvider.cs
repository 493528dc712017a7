/*
 * Adds a sync-guid header carrying a fixed batch identifier to each header dictionary it is given;
 * the identifier is checked once, at construction.
 */
using System;
using System.Collections.Generic;
using BravoNor.Multiplayer.Networking;

namespace BravoNor.NetworkRequest
{
    public class BatchIdentifierWebRequestHeaderProvider : WebRequestHeaderProvider
    {
        public const string HEADER_NAME = "X-Pvzh-Sync-Guid";

        public readonly string BatchIdentifier;

        public BatchIdentifierWebRequestHeaderProvider(string batchIdentifier)
        {
            // Null or empty is rejected with ArgumentOutOfRangeException, so AddHeaders never
            // writes an empty value.
            if (string.IsNullOrEmpty(batchIdentifier))
            {
                throw new ArgumentOutOfRangeException();
            }

            BatchIdentifier = batchIdentifier;
        }
        
        public void AddHeaders(Dictionary<string, string> headerDictionary)
        {
            // Dictionary.Add throws if the header is already present, so each dictionary passed in
            // must not yet contain it.
            headerDictionary.Add(HEADER_NAME, BatchIdentifier);
        }
    }
}
