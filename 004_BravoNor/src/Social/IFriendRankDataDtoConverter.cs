/*
 * Builds a DTO string from a list of persona ids, taking a channel logger.
 */
using BravoNor.Engine;
using System.Collections.Generic;

namespace BravoNor.Social
{
    public interface IFriendRankDataDtoConverter
    {
        string ConvertToDataDto(ChannelLogger logger, List<string> personaIds);
    }
}
