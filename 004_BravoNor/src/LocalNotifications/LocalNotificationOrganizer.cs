/*
 * Trims a list of candidate notes in place so that at most one note fires in each cooldown window.
 * First, notes already in the past are removed. Then each fire time is moved out of the quiet
 * hours, whose limits come from remote properties. The notes are sorted by time and grouped into
 * windows of cooldown hours counted from now. From each group the note with the best category is
 * kept, earliest first on a tie.
 */
using System;
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.LocalNotifications
{
    public class LocalNotificationOrganizer
    {
        /// <summary>
        /// These are the names of remote float properties, each paired with the value used when the
        /// property is absent.
        /// </summary>
        public const string GATS_NOTE_MIN_HOUR_PROPERTY = "LocalNoteMinHour";
        public const float GATS_NOTE_MIN_HOUR_DEFAULT = 9f;
        public const string GATS_NOTE_MAX_HOUR_PROPERTY = "LocalNoteMaxHour";
        public const float GATS_NOTE_MAX_HOUR_DEFAULT = 22f;
        public const string GATS_NOTE_COOLDOWN_PROPERTY = "LocalNoteCooldown";
		public const float GATS_NOTE_COOLDOWN_DEFAULT = 24f;

        [Inject]
        public DateTimeFactory DateTimeFactory { private get; set; }
        [Inject]
        public GatsClientInterface GatsClient { private get; set; }

        /// <summary>
        /// MinHour and MaxHour are read at the start of every OrganizeList call, and
        /// AdjustForBlackoutTimes depends on them being set.
        /// </summary>
        private float MinHour;
        private float MaxHour;

        public void OrganizeList(List<LocalNoteDetails> noteList)
        {
            noteList.RemoveAll(note => { return note.TimeToFire < DateTimeFactory.UtcNow().ToLocalTime(); });
            MinHour = GatsClient.GetFloatProperty(GATS_NOTE_MIN_HOUR_PROPERTY, GATS_NOTE_MIN_HOUR_DEFAULT);
            MaxHour = GatsClient.GetFloatProperty(GATS_NOTE_MAX_HOUR_PROPERTY, GATS_NOTE_MAX_HOUR_DEFAULT);

            for (int i = 0; i < noteList.Count; i++)
            {
                LocalNoteDetails noteDetails = noteList[i];
                noteList[i] = AdjustForBlackoutTimes(noteDetails);
            }

            noteList.Sort(DateComparer);

            // The cooldown is at least 1 hour, so the loop at 383 always moves nextDate forward.
            float noteCooldown = (float)Mathf.Max(1, GatsClient.GetFloatProperty(GATS_NOTE_COOLDOWN_PROPERTY, GATS_NOTE_COOLDOWN_DEFAULT));
            // The first window ends one cooldown after now. Later windows start where the previous
            // one ended, so they always line up with now plus a whole number of cooldowns.
            DateTime nextDate = DateTimeFactory.UtcNow().ToLocalTime().AddHours(noteCooldown);
            var temp = new List<List<LocalNoteDetails>>();
            temp.Add(new List<LocalNoteDetails>());
            var nextGroup = temp;
            int nextgroupIndex = 0;

            foreach (LocalNoteDetails noteDetails in noteList)
            {
                // Example with a 24-hour cooldown and now at day 1, 10:00. A note at day 1, 20:00
                // joins group 0. A note at day 2, 15:00 pushes nextDate to day 3, 10:00 and opens
                // group 1. A note at day 3, 09:00 also joins group 1.
                if (noteDetails.TimeToFire < nextDate)
                {
                    nextGroup[nextgroupIndex].Add(noteDetails);
                }
                else
                {
                    while (noteDetails.TimeToFire >= nextDate)
                    {
                        nextDate = nextDate.AddHours(noteCooldown);
                    }

                    nextGroup.Add(new List<LocalNoteDetails>());
                    nextgroupIndex++;
                    nextGroup[nextgroupIndex].Add(noteDetails);
                }
            }

            noteList.Clear();

            foreach (List<LocalNoteDetails> subList in nextGroup)
            {
                // Group 0 stays empty when the first note falls after the first window; empty
                // groups are skipped.
                if (subList.Count < 1)
                {
                    continue;
                }
                else
                {
                    subList.Sort(CategoryComparer);
                    noteList.Add(subList[0]);
                }
            }
        }

        /// <summary>
        /// The check uses the whole hour only. With MinHour 9 and MaxHour 22, a note at 06:30 moves
        /// to 09:00 the same day, 23:15 moves to 09:00 the next day, and 22:45 stays as it is. The
        /// next-day shift adds the constant 24 from GATS_NOTE_COOLDOWN_DEFAULT, not the cooldown
        /// read from the remote property.
        /// </summary>
        private LocalNoteDetails AdjustForBlackoutTimes(LocalNoteDetails noteDetails)
        {
            if (noteDetails.TimeToFire.Hour < MinHour)
            {
                noteDetails.TimeToFire = noteDetails.TimeToFire.Date.AddHours(MinHour);
            }

            if (noteDetails.TimeToFire.Hour > MaxHour)
            {
                noteDetails.TimeToFire = noteDetails.TimeToFire.Date.AddHours(GATS_NOTE_COOLDOWN_DEFAULT + MinHour);
            }

            return noteDetails;
        }

        private int DateComparer(LocalNoteDetails note1, LocalNoteDetails note2)
        {
            return note1.TimeToFire.CompareTo(note2.TimeToFire);
        }

        /// <summary>
        /// Priority order: pack notes first, then quest notes, then everything else. Same priority
        /// orders by fire time.
        /// </summary>
        private int CategoryComparer(LocalNoteDetails note1, LocalNoteDetails note2)
        {
            if (note1.Equals(note2))
            {
                return 0;
            }
            else if (CategoryRank(note1) == CategoryRank(note2))
            {
                return note1.TimeToFire.CompareTo(note2.TimeToFire);
            }
            else if (note2.Category == LocalNotificationManager.NotificationCategory.PackExpiring || note2.Category == LocalNotificationManager.NotificationCategory.PackAvailable)
            {
                return 1;  // pack notes get first pick
            }
            else if ((note1.Category != LocalNotificationManager.NotificationCategory.PackExpiring && note1.Category != LocalNotificationManager.NotificationCategory.PackAvailable) &&
                     note2.Category == LocalNotificationManager.NotificationCategory.QuestAvailable)
            {
                return 1;  // quest notes get second pick so long as there's not a pack note
            }

            return -1; // just go ahead and return note 1
        }

        /// <summary>
        /// Rank 0 is for pack notes, rank 1 for quest notes and rank 2 for all others; a lower rank
        /// is picked first.
        /// </summary>
        private static int CategoryRank(LocalNoteDetails note)
        {
            if (note.Category == LocalNotificationManager.NotificationCategory.PackExpiring || note.Category == LocalNotificationManager.NotificationCategory.PackAvailable)
            {
                return 0;
            }

            if (note.Category == LocalNotificationManager.NotificationCategory.QuestAvailable)
            {
                return 1;
            }

            return 2;
        }
    }
}
