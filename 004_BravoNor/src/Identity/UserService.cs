/*
 * Holds the current user, who can be loaded, saved, reset or replaced by one from the server. Tags
 * are integer counters keyed by a UserTag, or by a dynamic type and id, and are changed by a delta
 * that defaults to one. Named dates and promo expirations are stored as DateTime and read back as
 * nullable.
 */
using BravoNor.Core.Data;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Engine.Records;
using BravoNor.LocalDataStore;
using System;

namespace BravoNor.Identity
{
    public interface UserService
    {
        void LoadUser();
        bool IsUserLoaded();
        void Tag(UserTag userTag, int counterDelta = 1);
        void Tag(DynamicTagType tagType, string tagId, int counterDelta = 1);
        int GetTagValue(UserTag userTag);
        int GetTagValue(DynamicTagType tagType, string tagId);
        void SetDate(NamedDates namedDate, DateTime dateTime);
        DateTime? GetDate(NamedDates namedDate);
        void SetPromoExpiration(string promoId, DateTime expiration);
        DateTime? GetPromoExpiration(string promoId);

        void CheatClearTag(UserTag userTag);
        void Save();
        void ResetCurrentUser();
        void AcceptUserFromServer(User userFromServer);

    }
}
