/*
 * Builds reactivation notes for the quests named in a semicolon-separated remote property. For
 * each quest, the number of games still to play is the games needed to show the quest, plus its
 * goal, minus the games completed. When that number is above zero and no more than the threshold,
 * it adds two Reactivation notes. If a follow-up entry exists, it also adds two follow-up notes.
 */
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Utilities;
using BravoNor.Progression;
using BravoNor.Quests;
using UnityEngine;

namespace BravoNor.LocalNotifications
{
    public class ProgressionNotificationsBuilder : LocalNotificationBuilder
    {

		public const string CAMPAIGN_ID = "progression";
		public const string GATS_QUEST_LIST_PROPERTY = "QuestsWithNotes";
		public const string GATS_QUEST_LIST_DEFAULT = "";
		public const string GATS_GAMES_THRESHOLD_PROPERTY = "QuestsGamesAwayThreshold";
		public const int GATS_GAMES_THRESHOLD_DEFAULT = 2;

		[Inject]
		public LocalNoteSquelcher LocalNoteSquelcher { private get; set; }

		[Inject]
		public DateTimeFactory DateTimeFactory { private get; set; }

		[Inject]
		public ProgressionUtility ProgressionUtility { private get; set; }

		[Inject]
		public GatsClientInterface GatsClient { private get; set; }

		[Inject]
		public FeatureUnlockUtils FeatureUnlockUtils { private get; set; }

		[Inject]
		public QuestUtils QuestUtils { private get; set; }

		public override List<LocalNoteDetails> GetAllPendingNotifications()
		{
			var pendingNotes = new List<LocalNoteDetails>();

			if (LocalNoteSquelcher.IsSquelched(CAMPAIGN_ID))
			{
				return pendingNotes;
			}

			List<LocalNotificationsConfig.LocalNoteEntry> confList = Config.ConfigsForCategory(LocalNotificationManager.NotificationCategory.Reactivation);
			// Without a Reactivation entry nothing is built, even if a follow-up entry exists.
			if (confList.Count <= 0)
			{
            			return pendingNotes;
			}

			List<LocalNotificationsConfig.LocalNoteEntry> reactivationConfList = Config.ConfigsForCategory(LocalNotificationManager.NotificationCategory.ReactivationFollowUp);
			// Only the first entry of each category is used.
			LocalNotificationsConfig.LocalNoteEntry followUpConfig = reactivationConfList.Count > 0 ? reactivationConfList[0] : null;
			// An empty property splits into one empty string, so the loop still runs once with "".
			var questArray = GatsClient.GetStringProperty(GATS_QUEST_LIST_PROPERTY, string.Empty).Split(';');

			foreach (string questStr in questArray)
			{
				int gameToPlay = FeatureUnlockUtils.GetGamesPlayedToShowForQuest(questStr);
				int gamesToPlay = QuestUtils.GetTotalQuestGoal(questStr);
				// For example, 10 games to show the quest plus a goal of 5, with 13 completed,
				// gives 2 games away; with the default threshold of 2 this adds notes. With 15
				// completed it gives 0 and adds nothing.
				int gamesAway = gameToPlay + gamesToPlay - ProgressionUtility.GetCompletedGameCount();
				int threshold = GatsClient.GetIntegerProperty(GATS_GAMES_THRESHOLD_PROPERTY, GATS_GAMES_THRESHOLD_DEFAULT);
				if (gamesAway > 0 && gamesAway <= threshold)
				{
					pendingNotes.Add(GetNoteDetails(confList[0], DateTimeFactory.UtcNow().ToLocalTime()));
                    // The second note is based on now plus RetryDelayTime minus DelayTime; for
                    // example, 48 - 24 gives 24 hours later.
                    float  delayTime = confList[0].SchedulingDetails.RetryDelayTime - confList[0].SchedulingDetails.DelayTime;
					pendingNotes.Add(GetNoteDetails(confList[0], DateTimeFactory.UtcNow().ToLocalTime().AddHours(delayTime)));
					if (followUpConfig != null)
				    {
						pendingNotes.Add(GetNoteDetails(followUpConfig, DateTimeFactory.UtcNow().ToLocalTime()));
						delayTime= followUpConfig.SchedulingDetails.RetryDelayTime - followUpConfig.SchedulingDetails.DelayTime;
						pendingNotes.Add(GetNoteDetails(followUpConfig, DateTimeFactory.UtcNow().ToLocalTime().AddHours((double)delayTime)));
				    }
				}
			}

			return pendingNotes;
		}
    }
}
