/*
 * Upgrades a stored User in place from an older data layout and reports whether anything changed.
 * Tag counter keys built as "TC_" plus a UserTag name are moved onto the tag itself. Named date
 * values above the threshold constant are divided by 1000. Both steps always run. The key lookup
 * is built from the UserTag enum on first use and cached for the instance's lifetime.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine.Data;

namespace BravoNor.Identity
{
    public class UserMigrationUtil
    {
        /// <summary>
        /// Values strictly above this are converted, and values at or below it are left as they
        /// are.
        /// </summary>
        private const long BIG_ENOUGH_TO_BE_A_TIMESTAMP_IN_MILLIS = (long)146430414500;
        private Dictionary<string, UserTag> Sl1UserTagKeysToUserTag;

        private Dictionary<string, UserTag> UserTagMigrationLookup()
        {
            if (Sl1UserTagKeysToUserTag == null)
            {
                var lookup = new Dictionary<string, UserTag>();
                UserTag[] tags = (UserTag[])Enum.GetValues(typeof(UserTag));
                for (int i = 0; i < tags.Length; i++)
                {
                    lookup.Add(string.Format("TC_{0}", tags[i]), tags[i]);
                }

                Sl1UserTagKeysToUserTag = lookup;
            }

            return Sl1UserTagKeysToUserTag;
        }

        public virtual bool MigrateVersion(User user)
        {
            // The non-short-circuit | ensures the timestamp step still runs when the tag step
            // returns true.
            return MigrateUserTagKeys(user) | MigrateTimestampsInMillisecondsToSeconds(user);
        }

        private bool MigrateUserTagKeys(User user)
        {
            bool userWasMigrated = false;

            // Loops over the lookup rather than TagCounters, because removing from TagCounters
            // while enumerating it would throw.
            foreach (KeyValuePair<string, UserTag> pair in UserTagMigrationLookup())
            {
                if (!user.TagCounters.ContainsKey(pair.Key))
                {
                    continue;
                }

                // For a UserTag member Foo, the count under key "TC_Foo" is applied with Tag(Foo,
                // count) and the old key is removed.
                user.Tag(pair.Value, user.TagCounters[pair.Key]);

                user.TagCounters.Remove(pair.Key);
                userWasMigrated = true;
            }

            return userWasMigrated;
        }

        private bool MigrateTimestampsInMillisecondsToSeconds(User user)
        {
            // Scans first, and rebuilds NamedDates only if at least one value is above the
            // threshold.
            bool timestampsWereMigrated = NamedDatesContainsTimestampInMilliseconds(user);
            if (timestampsWereMigrated)
            {
                FixNamedDatesInMilliseconds(user);
            }

            return timestampsWereMigrated;
        }

        private bool NamedDatesContainsTimestampInMilliseconds(User user)
        {
            foreach (KeyValuePair<string, Dictionary<string, long>> namedDates in user.NamedDates)
            {
                foreach (KeyValuePair<string, long> date in namedDates.Value)
                {
                    if (date.Value > BIG_ENOUGH_TO_BE_A_TIMESTAMP_IN_MILLIS)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private void FixNamedDatesInMilliseconds(User user)
        {
            var fixedNamedDates = new Dictionary<string, Dictionary<string, long>>();
            foreach (KeyValuePair<string, Dictionary<string, long>> namedDates in user.NamedDates)
            {
                var fixedSingleNamedDate = new Dictionary<string, long>();
                fixedNamedDates[namedDates.Key] = fixedSingleNamedDate;
                foreach (KeyValuePair<string, long> date in namedDates.Value)
                {
                    // Integer division truncates. For example, 2000000000999 becomes 2000000000.
                    long newValue = date.Value > BIG_ENOUGH_TO_BE_A_TIMESTAMP_IN_MILLIS ? date.Value/1000 : date.Value;
                    fixedSingleNamedDate[date.Key] = newValue;
                }
            }

            // The whole NamedDates dictionary is replaced with new dictionaries, and unconverted
            // values are copied over.
            user.NamedDates = fixedNamedDates;
        }
    }
}
