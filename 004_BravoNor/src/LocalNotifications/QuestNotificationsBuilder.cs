/*
 * Produces at most one quest note. It picks a random non-squelched QuestAvailable entry and bases
 * it on when the next quest rolls over, which is now plus the time NextQuestTime reports. Nothing
 * is built if the "quests" campaign is squelched or every quest entry is squelched.
 */
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Utilities;
using System;
using System.Collections.Generic;

namespace BravoNor.LocalNotifications
{
    public class QuestNotificationsBuilder : LocalNotificationBuilder
    {
		public const string CAMPAIGN_ID = "quests";

		[Inject]
		public LocalNoteSquelcher LocalNoteSquelcher { private get; set; }

		[Inject]
		public DateTimeFactory DateTimeFactory { private get; set; }

		[Inject]
		public QuestDataService QuestDataService { private get; set; }

		[Inject]
		public MtRandom Random { private get; set; }

        public override List<LocalNoteDetails> GetAllPendingNotifications()
        {
            var pendingNotes = new List<LocalNoteDetails>();

            if (LocalNoteSquelcher.IsSquelched(CAMPAIGN_ID))
            {
                return pendingNotes;
            }

            List<LocalNotificationsConfig.LocalNoteEntry> configArray = Config.ConfigsForCategory(LocalNotificationManager.NotificationCategory.QuestAvailable);
            var questConfigs = new List<LocalNotificationsConfig.LocalNoteEntry>();

            foreach (LocalNotificationsConfig.LocalNoteEntry noteEntry in configArray)
            {
                if (!LocalNoteSquelcher.IsSquelched(noteEntry.NoteId))
                {
                    questConfigs.Add(noteEntry);
                }
            }

            if (questConfigs.Count <= 0)
            {
            	return pendingNotes;
            }

			LocalNotificationsConfig.LocalNoteEntry selectedConfig = questConfigs[Random.Next(questConfigs.Count)];
			TimeSpan rolloverTimeRemaining = QuestDataService.NextQuestTime();
			// If the addition throws, rolloverTime keeps the default DateTime value, which is
			// DateTime.MinValue, and the note is still added with that time.
			DateTime rolloverTime = new DateTime();
			try
			{
				rolloverTime = DateTimeFactory.UtcNow().ToLocalTime() + rolloverTimeRemaining;
			}
			catch (ArgumentOutOfRangeException)
			{
				//in the very rare event there is no new quest, there may be an error, but it's safe to not schedule the notification
			}
			pendingNotes.Add(GetNoteDetails(selectedConfig, rolloverTime));

            return pendingNotes;
        }
    }
}
