/*
 * Loads quest configurations by id from the quests folder and tracks when quests next refresh, as
 * a UTC time set from Unix milliseconds.
 */
namespace BravoNor.Game
{
    using BravoNor.Core.Data;
    using BravoNor.Core.Services;
    using System;

    public class JsonQuestDataService : JsonDataService<QuestConfig>, QuestDataService
    {
        /// <summary>
        /// Until SetRefreshTime runs this holds default(DateTime), so NextQuestTime returns a large
        /// negative span.
        /// </summary>
        public DateTime RefreshTime;

        /// <summary>
        /// Existence is probed by attempting the full load. Only MissingJsonException counts as
        /// absent; any other exception propagates to the caller.
        /// </summary>
        public bool Exists(string questId)
        {
            try
            {
                GetQuest(questId);
            }
            catch (MissingJsonException)
            {
                return false;
            }

            return true;
        }

        public QuestConfig GetQuest(string questId)
        {
            return GetData(questId);
        }

        public TimeSpan NextQuestTime()
        {
            var current = DateTime.UtcNow;
            // Negative once RefreshTime has passed. For example, a refresh 90 seconds ahead gives
            // 00:01:30.
            var timeTillRefresh = RefreshTime - current;
            return timeTillRefresh;
        }

        // In unix milliseconds
        public void SetRefreshTime(long nextAvailable)
        {
            RefreshTime = FromUnixTime(nextAvailable);
        }

        public DateTime FromUnixTime(long unixTime)
        {
            // Counts milliseconds from the UTC Unix epoch; for example, 90000 gives one and a half
            // minutes past the epoch, with Kind set to Utc.
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(unixTime);
        }

        protected override string GetRelativePath()
        {
            return "DataAssets/Quests/";
        }
    }
}
