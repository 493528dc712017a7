/*
 * Syncs rank data for a list of persona ids and answers rank and profile queries per id.
 */
using BravoNor.PVP;
using System.Collections.Generic;

namespace BravoNor.Social
{
    public interface IFriendsRankService
    {
        void Sync(List<string> personaIds);
        int GetRank(string personId);
        PvpRankProfileData GetProfileData(string personaId);
    }
}
