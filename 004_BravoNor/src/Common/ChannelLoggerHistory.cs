/*
 * Keeps the most recent log entries in a fixed-size ring buffer. FirstEntryIndex marks the oldest
 * entry and EntryCount the number stored. Once the buffer is full, each new entry overwrites the
 * oldest.
 */
using System.Collections.Generic;
using BravoNor.Engine;

namespace BravoNor.Common
{
    public class ChannelLoggerHistory
    {
        private const int DEFAULT_HISTORY_LENGTH = 20;
        
        public struct Entry
        {
            public float Timestamp;
            public string Channel;
            public ChannelLoggerLevel LogLevel;
            public string Message;

            public override string ToString()
            {
                return
                    $"[{Timestamp:F}][{Channel}][{LogLevel}] {Message} ";
            }
        }

        private Entry[] Entries;
        private int FirstEntryIndex;
        private int EntryCount;

        public ChannelLoggerHistory()
        {
            SetHistorySize(DEFAULT_HISTORY_LENGTH);
        }

        /// <summary>
        /// Reallocates the buffer, which discards every stored entry.
        /// </summary>
        public void SetHistorySize(int numMessages)
        {
            Entries = new Entry[numMessages];
            FirstEntryIndex = 0;
            EntryCount = 0;
        }

        public void AddEntry(float timestamp, string channel, ChannelLoggerLevel logLevel, string message)
        {
            int entryIndex = Add();
            
            Entries[entryIndex] = new Entry
            {
                Timestamp = timestamp,
                Channel = channel,
                LogLevel = logLevel,
                Message = message
            };
        }

        public List<string> GetHistory(int maxRecords = 0)
        {
            // A maxRecords of zero or less means all entries. Reading starts at the oldest entry,
            // so a limit returns the oldest records rather than the newest.
            int numEntriesToReturn = (maxRecords > 0) ? System.Math.Min(maxRecords, EntryCount) : EntryCount;

            var history = new List<string>(numEntriesToReturn);

            for (int i = 0; i < numEntriesToReturn; ++i)
            {
                int entryIndex = (FirstEntryIndex + i) % Entries.Length;
                history.Add(Entries[entryIndex].ToString());
            }

            return history;
        }

        /// <summary>
        /// Returns the slot for the next entry. For example, with size 3 and entries A, B, C
        /// stored, adding D returns slot 0 and moves FirstEntryIndex to 1. GetHistory then yields
        /// B, C, D.
        /// </summary>
        private int Add()
        {
            int oldEntryCount = EntryCount;
            int newEntryCount = oldEntryCount + 1;
            
            if (newEntryCount > Entries.Length)
            {
                // When full, the count stays the same and the oldest slot is reused, with the
                // start wrapping back to 0 at the end of the array.
                int ret = FirstEntryIndex++;
                if (FirstEntryIndex >= Entries.Length)
                {
                    FirstEntryIndex = 0;
                }
                return ret;
            }

            int entryIndex = FirstEntryIndex + oldEntryCount;
            if (entryIndex >= Entries.Length)
            {
                entryIndex -= Entries.Length;
            }
            EntryCount = newEntryCount;

            return entryIndex;
        }
    }
}
