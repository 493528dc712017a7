/*
 * Holds the serializable notification setup, made of per-category default scheduling details and
 * per-note entries. The lookups copy the category default into an entry unless that entry sets
 * OverrideDefaults. They write onto the stored entries themselves and share one SchedulingDetail
 * instance, so the change lasts after the call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BravoNor.LocalNotifications;

namespace BravoNor.LocalNotifications
{
    [Serializable]
    public class LocalNotificationsConfig
    {
        [Serializable]
        public class SchedulingDetail
        {
            [Tooltip("Hour of day to fire note, in 24hr time")]
            public float FireTime;

            [Tooltip("Hours from scheduling time to attempt to schedule")]
            public float DelayTime;

            [Tooltip("Retry the note if it did not get scheduled")]
            public bool Retry;

            [Tooltip("Hours from session end to attempt to schedule")]
            public float RetryDelayTime;
        }

        [Serializable]
        public class CategoryDefault
        {
            public LocalNotificationManager.NotificationCategory Category;
            public SchedulingDetail SchedulingDetails;
        }

        [Serializable]
        public class LocalNoteEntry
        {
            public string NoteId;
            public LocalNotificationManager.NotificationCategory Category;
            public string GatsKey;
            public string TextLocKey;
            public bool OverrideDefaults;
            public SchedulingDetail SchedulingDetails;
        }

        public List<CategoryDefault> CategoryDefaults;
        public List<LocalNoteEntry> LocalNoteEntries;

        /// <summary>
        /// The category used for the default comes from the argument, not from the entry's own
        /// Category. Asking for a key under PackExpiring therefore applies the PackExpiring
        /// default, whatever category the entry has. An unknown key returns null.
        /// </summary>
        public virtual LocalNoteEntry ConfigForKey(string configKey, LocalNotificationManager.NotificationCategory category)
		{
		    LocalNoteEntry e = LocalNoteEntries.Find(entry => entry.NoteId == configKey);

            if (e == null)
            {
                return null;
            }

            if (e.OverrideDefaults)
            {
                return e;
            }

            CategoryDefault c = CategoryDefaults.Find(entry => entry.Category == category);

            if (c == null)
            {
                return e;
            }

		  	// This assignment stays on the stored entry, so later lookups of the same key see it
		  	// even if they pass a different category.
		  	e.SchedulingDetails = c.SchedulingDetails;

            return e;
		}

        public virtual List<LocalNoteEntry> ConfigsForCategory(LocalNotificationManager.NotificationCategory category)
        {
            // FindAll returns a new list, but the entries in it are the stored objects, so the
            // loop below changes the config itself.
            List<LocalNoteEntry> entries = LocalNoteEntries.FindAll(entry => entry.Category == category);
            CategoryDefault c = CategoryDefaults.Find(entry => entry.Category == category);

            if (c == null)
            {
                return entries;
            }

            foreach (LocalNoteEntry e in entries)
            {
                if (e.OverrideDefaults)
                {
                    continue;
                }

                e.SchedulingDetails = c.SchedulingDetails;
            }

            return entries;
        }
    }
}
