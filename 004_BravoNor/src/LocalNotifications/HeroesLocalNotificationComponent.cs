/*
 * Schedules the game's local notifications when the app is paused or quits. It clears the badge
 * and all scheduled notes, gathers pending notes from the injected builder, and lets the organizer
 * process that list. It then dispatches one schedule signal per note with its localized text,
 * delay in seconds and category. Scheduling is refused until the post-construct step has marked
 * the component as initialized.
 */
using UnityEngine;
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Utilities;
using Object = System.Object;

namespace BravoNor.LocalNotifications
{
	public class HeroesLocalNotificationComponent : LocalNotificationManager
	{
		/// <summary>
		/// This is set only by Init after injection. It stops ScheduleNotifications from running
		/// before the injected dependencies are set.
		/// </summary>
		private bool IsInitialized = false;

		[Inject]
		public ScheduleLocalNotificationSignal ScheduleLocalNotificationSignal { private get; set; }
		
		[Inject]
		public LocalizationMapper LocalizationMapper { private get; set; }
		
		[Inject]
		public GatsClientInterface GatsClient { private get; set; }

		[Inject]
		public LocalNotificationBuilder LocalNotificationBuilder { private get; set; }
		
		[Inject]
		public LocalNotificationOrganizer LocalNotificationOrganizer { private get; set; }
		
		[Inject]
		public BravoNor.Engine.ChannelLogger ChannelLogger { private get; set; }
		
		[PostConstruct]
		public void Init()
		{
			ChannelLogger.LogDebug ("LOCAL_NOTES", "HeroesLocalNotificationComponent.Init called");

			IsInitialized = true;
		}

		//the app is quitting, so we schedule notifications now.
		public void OnApplicationQuit()
		{
			ScheduleNotifications ();
		}

		//the app goes into background, so we can schedule notifications then.
		public void OnApplicationPause (bool pause)
		{
			// Only the transition into pause schedules notes; resuming does nothing.
			if (pause)
			{
				OnApplicationQuit();
			}
		}

		[ContextMenu("Schedule Notes")]
		public void ScheduleNotifications ()
		{
			if (!IsInitialized)
			{
				Debug.LogWarning ("ScheduleNotifications called before being initialized");
				return;
			}

			ChannelLogger.LogDebug ("LOCAL_NOTES", "ScheduleNotifications called");

			ClearBadgeNumber ();
			// Cancelling everything first means each call replaces the previously scheduled set
			// instead of adding to it.
			CancelAllLocalNotifications ();

			List<LocalNoteDetails> pendingNotifications = LocalNotificationBuilder.GetAllPendingNotifications();
			// The organizer works on the list in place. The logged count and the scheduled notes
			// both come from the list after it runs.
			LocalNotificationOrganizer.OrganizeList(pendingNotifications);
			
			ChannelLogger.LogDebug ("LOCAL_NOTES", string.Format("{0} local notes to schedule", pendingNotifications.Count ));

			foreach (LocalNoteDetails note in pendingNotifications)
			{
				string str = GetLocalizedStringForKey(note.LocKey);
				
				// Uses local time. A note due at 15:30 when it is 15:00 gives 1800 seconds. A time
				// already past gives a negative value, and the int cast truncates toward zero.
				double secondsUntilFire = (note.TimeToFire - System.DateTime.Now).TotalSeconds;

				ScheduleLocalNotificationSignal.Dispatch((int)secondsUntilFire, str, note.Category);
			}
		}

		private string GetLocalizedStringForKey(string key)
		{
			// The key also serves as the default, so if the server property is missing, the key
			// itself is passed to translation.
			string str = GatsClient.GetStringProperty(key, key);
			return LocalizationMapper.TranslateString(str);
		}
	}
}
