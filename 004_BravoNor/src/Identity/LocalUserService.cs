/*
 * Keeps the current user in memory and copies every tag change onto a separate delta user from
 * UserDeltaHolder, so both the full record and the recorded changes can be saved. LoadUser should
 * run first. It loads or creates the user through UserPersister, writes it back if a version
 * migration changed it, and stores it in LastLoadedUser. Dates live in LastLoadedUser.NamedDates,
 * a two-level map keyed by a conflict-resolution rule name and then by a date key, holding Int64
 * timestamps. A date set replaces an existing value only when that rule lets the new time win, and
 * the winning value is copied to the delta. Save writes the user and then the delta.
 */
using BravoNor.Engine.Data;
using BravoNor.Engine.Utilities;
using BravoNor.LocalDataStore;
using System;
using System.Collections.Generic;

namespace BravoNor.Identity
{
    public class LocalUserService : UserService
    {
        [Inject]
        public UserPersister UserPersister { private get; set; }

        [Inject]
        public UserDeltaHolder UserDeltaHolder { private get; set; }

        [Inject]
        public UserMigrationUtil UserMigrationUtil { private get; set; }

        /// <summary>
        /// Null until LoadUser, AcceptUserFromServer or ResetCurrentUser assigns it; IsUserLoaded
        /// tests exactly this field, and the date methods dereference it without checking.
        /// </summary>
        protected User LastLoadedUser;

        public LocalUserService()
        {
        }

        public void LoadUser()
        {
            var loadedUser = UserPersister.LoadOrCreate();

            // The user is written back only when migration reports a change, so the stored copy is
            // brought up to the migrated form without a write on every load.
            Boolean didMigrate = UserMigrationUtil.MigrateVersion(loadedUser);
            if(didMigrate)
            {
                UserPersister.Write(loadedUser);
            }
            
            LastLoadedUser = loadedUser;
        }

        public bool IsUserLoaded()
        {
            return null != LastLoadedUser;
        }

        /// <summary>
        /// The same counter change goes to the full user and to the delta user, so the delta gets
        /// the same increment that the full user gets.
        /// </summary>
        public void Tag(UserTag userTag, int counterDelta = 1)
        {
            if (!IsUserLoaded())
            {
                throw new UserServiceException("User has not been loaded");
            }

            Tag(LastLoadedUser, userTag, counterDelta);
            Tag(GetUserDelta(), userTag, counterDelta);
        }

        private void Tag(User user, UserTag userTag, int counterDelta)
        {
            user.Tag(userTag, counterDelta);
        }

        public void Tag(DynamicTagType tagType, string tagId, int counterDelta = 1)
        {
            if (!IsUserLoaded())
            {
                throw new UserServiceException("User has not been loaded");
            }

            TagDynamic(LastLoadedUser, tagType, tagId, counterDelta);
            TagDynamic(GetUserDelta(), tagType, tagId, counterDelta);

        }

        private void TagDynamic(User user, DynamicTagType tagType, string tagId, int counterDelta)
        {
            user.Tag(tagType, tagId, counterDelta);
        }

        /// <summary>
        /// Reads only the full user; the delta is never consulted for values.
        /// </summary>
        public int GetTagValue(UserTag userTag)
        {
            if (!IsUserLoaded())
            {
                throw new UserServiceException("User has not been loaded");
            }

            return LastLoadedUser.GetTagValue(userTag);
        }

        public int GetTagValue(DynamicTagType tagType, string tagId)
        {
            if (!IsUserLoaded())
            {
                throw new UserServiceException("User has not been loaded");
            }

            return LastLoadedUser.GetTagValue(tagType, tagId);
        }

        public void CheatClearTag(UserTag userTag)
        {
            if (!IsUserLoaded())
            {
                throw new UserServiceException("User has not been loaded");
            }

            LastLoadedUser.CheatClearTag(userTag);
        }

        /// <summary>
        /// Throws if the persister was not injected or no user is loaded. Otherwise it writes the
        /// full user first and then asks the delta holder to save its own state.
        /// </summary>
        public void Save()
        {
            if (UserPersister == null || LastLoadedUser == null)
            {
                throw new UserServiceException("Cannot save user before loading user.");
            }

            UserPersister.Write(LastLoadedUser);
            UserDeltaHolder.Save();
        }

        /// <summary>
        /// Replaces the in-memory user and writes it at once; the delta held by UserDeltaHolder is
        /// left unchanged.
        /// </summary>
        public void AcceptUserFromServer(User userFromServer)
        {
            LastLoadedUser = userFromServer;
            UserPersister.Write(userFromServer);
        }

        /// <summary>
        /// Swaps in a fresh empty User and saves it, which also saves the delta through Save.
        /// </summary>
        public void ResetCurrentUser()
        {
            LastLoadedUser = new User();
            Save();
        }

        private User GetUserDelta()
        {
            return UserDeltaHolder.GetUserDelta();
        }

        public void SetDate(NamedDates namedDate, DateTime dateTime)
        {
            DateConflictResolutionLogic resolutionLogic = ResolutionLogicForNamedDate(namedDate);
            String dateKey = GetKeyForNamedDate(namedDate);

            SetDate(dateKey, dateTime, resolutionLogic);
        }

        /// <summary>
        /// Creates the inner map for the rule if it is missing. Example with
        /// HighestValueInUtcTimestampFormat: if 1000 is stored and the new time gives 900,
        /// DoesNewTimeReplaceOldTime returns false and nothing changes; if it gives 1100, both the
        /// user and the delta get 1100. A key with no previous value is always set.
        /// </summary>
        private void SetDate(String dateKey, DateTime dateTime, DateConflictResolutionLogic resolutionLogic)
        {
            String resolutionKey = KeyForResolutionLogic(resolutionLogic);

            if (!KeyExistsForDateResolution(resolutionKey))
            {
                LastLoadedUser.NamedDates.Add(resolutionKey, new Dictionary<String, long>());
            }

            long parsedNamedDate;
            bool prevDateExists = LastLoadedUser.NamedDates[resolutionKey].TryGetValue(dateKey, out parsedNamedDate);
            // Storage and comparison use this Int64 from DateTimeUtils, not the DateTime itself.
            Int64 dateTimeInSeconds = DateTimeUtils.ToEpochTimeSecondsInt64(dateTime);
            if (prevDateExists && !DoesNewTimeReplaceOldTime(dateTimeInSeconds, parsedNamedDate, resolutionLogic))
            {
                // don't update time, resolution logic indicates that old time should win
                return;
            }

            LastLoadedUser.NamedDates[resolutionKey][dateKey] = dateTimeInSeconds;
            // The delta receives the value without being compared with any date the delta already
            // holds.
            SetDateOnUserDelta(dateKey, resolutionKey, dateTimeInSeconds);
        }

        private void SetDateOnUserDelta(String dateKey, string resolutionLogic, long timestampInSeconds)
        {
            User userDelta = GetUserDelta();
            if (!userDelta.NamedDates.ContainsKey(resolutionLogic))
            {
                userDelta.NamedDates.Add(resolutionLogic, new Dictionary<String, long>());
            }

            userDelta.NamedDates[resolutionLogic][dateKey] = timestampInSeconds;
        }

        /// <summary>
        /// Any rule other than the two handled returns false, so an existing date under that rule
        /// is never overwritten. A date that is missing is still set, because SetDate only asks
        /// when a previous value exists.
        /// </summary>
        private bool DoesNewTimeReplaceOldTime(long newTimeInSeconds, long oldTimeInSeconds, DateConflictResolutionLogic resolutionLogic)
        {
            switch (resolutionLogic)
            {
                case DateConflictResolutionLogic.HighestValueInUtcTimestampFormat:
                {
                    return newTimeInSeconds > oldTimeInSeconds;
                }
                case DateConflictResolutionLogic.LowestValueInUtcTimestampFormat:
                {
                    return newTimeInSeconds < oldTimeInSeconds;
                }
                default:
                    return false;
            }
        }

        private string KeyForResolutionLogic(NamedDates namedDate)
        {
            return ResolutionLogicForNamedDate(namedDate).ToString();
        }

        private string KeyForResolutionLogic(DateConflictResolutionLogic resolutionLogic)
        {
            return resolutionLogic.ToString();
        }

        private DateConflictResolutionLogic ResolutionLogicForNamedDate(NamedDates namedDate)
        {
            return UserDates.NamedDateResolutionMapping[namedDate];
        }

        /// <summary>
        /// The key is built from the enum's integer value. For example, a NamedDates member with
        /// value 3 gives "ND-3". The "PE-" prefix below keeps promo keys apart from named dates in
        /// the same inner map.
        /// </summary>
        private string GetKeyForNamedDate(NamedDates namedDate)
        {
            return $"ND-{(int)namedDate}";
        }

        private string GetKeyForPromoExpiration(string promoId)
        {
            return $"PE-{promoId}";
        }

        public DateTime? GetDate(NamedDates namedDate)
        {
            DateConflictResolutionLogic resolutionLogic = ResolutionLogicForNamedDate(namedDate);
            String dateKey = GetKeyForNamedDate(namedDate);

            return GetDate(dateKey, resolutionLogic);
        }

        /// <summary>
        /// Returns null when either the rule's map or the date key is missing. Otherwise it
        /// converts the stored seconds back to a DateTime.
        /// </summary>
        private DateTime? GetDate(String dateKey, DateConflictResolutionLogic resolutionLogic)
        {
            String resolutionKey = KeyForResolutionLogic(resolutionLogic);
            if (!KeyExistsForDateResolution(resolutionKey))
            {
                return null;
            }

            if (!LastLoadedUser.NamedDates[resolutionKey].ContainsKey(dateKey))
            {
                return null;
            }

            long namedDate = LastLoadedUser.NamedDates[resolutionKey][dateKey];
            return DateTimeUtils.UnixTimestampInSecondsToDateTime(namedDate);
        }

        private bool KeyExistsForDateResolution(String resolutionKey)
        {
            return LastLoadedUser.NamedDates.ContainsKey(resolutionKey);
        }

        /// <summary>
        /// Promo expirations always use the highest-value rule, so a later expiration replaces an
        /// earlier one but an earlier one never shortens it.
        /// </summary>
        public DateTime? GetPromoExpiration(string promoId)
        {
            return GetDate(GetKeyForPromoExpiration(promoId), DateConflictResolutionLogic.HighestValueInUtcTimestampFormat);
        }

        public void SetPromoExpiration(string promoId, DateTime expiration)
        {
            string keyForPromoExpiration = GetKeyForPromoExpiration(promoId);
            SetDate(keyForPromoExpiration, expiration, DateConflictResolutionLogic.HighestValueInUtcTimestampFormat);
        }
    }
}
