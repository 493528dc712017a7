/*
 * Wraps a list of persona ids in a FriendRankDataDto and serializes it to a JSON string for the
 * friend rank request body. If serialization throws, it returns null and logs through the logger
 * the caller passes in.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine;

namespace BravoNor.Social
{
    public class FriendRankDataDtoConverter : IFriendRankDataDtoConverter
    {
        /// <summary>
        /// GetFriendsFromServer passes its own logger here and sends no request when the result is
        /// null or empty.
        /// </summary>
        public string ConvertToDataDto(ChannelLogger logger, List<string> personaIds)
        {
            try
            {
                FriendRankDataDto dataDto = new FriendRankDataDto()
                {
                    PersonaIds = personaIds
                };
                
                return FastJsonSerializer.FastJsonSerializer.Serialize(dataDto);
            }
            catch (Exception e)
            {
                logger.LogError("SOCIAL", string.Format("Unable to deserialize response: {0}", e));
                return null;
            }
        }
    }
}
