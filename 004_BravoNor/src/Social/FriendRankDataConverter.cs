/*
 * Turns a JSON response body into a list of FriendRankData through FastJsonSerializer. It returns
 * null for null or empty input and also when deserialization throws, so callers need only one null
 * check.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine;

namespace BravoNor.Social
{
    public class FriendRankDataConverter : IFriendRankDataConverter
    {
        [Inject]
        public ChannelLogger Logger { private get; set; }

        public List<FriendRankData> Convert(string jsonData)
        {
            if (string.IsNullOrEmpty(jsonData))
            {
                return null;
            }

            try
            {
                return FastJsonSerializer.FastJsonDeserializer.DeserializeList<FriendRankData>(jsonData, null, null);
            }
            catch (Exception e)
            {
                // The exception is logged, not rethrown. Callers must treat null as failure, and
                // FriendsRankService.HandleSuccess returns early on it.
                Logger.LogError("SOCIAL", string.Format("Unable to deserialize response: {0}", e));
                return null;
            }
        }
    }
}
