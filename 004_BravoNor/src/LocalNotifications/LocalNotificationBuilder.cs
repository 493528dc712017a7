/*
 * Defines the note record and the base class for notification builders. Each builder loads the
 * shared config after injection, and subclasses turn config entries into notes through
 * GetNoteDetails.
 */
using System;
using System.Collections.Generic;

namespace BravoNor.LocalNotifications
{
	public struct LocalNoteDetails
	{
		public System.DateTime TimeToFire;
		public string LocKey;
		public LocalNotificationManager.NotificationCategory Category;

		public override string ToString ()
		{
			// The doubled braces print a literal { and }.
			return string.Format ("{{ Category={0}, TimeToFire={1}, LocKey=={2} }}", Category, TimeToFire, LocKey);
		}
	}

    public abstract class LocalNotificationBuilder
	{
		public LocalNotificationsConfig Config;

		[Inject]
		public JsonLocalNotificationsConfigDataService JsonLocalNotificationsConfigDataService { private get; set; }

		[PostConstruct]
		public void PostConstruct()
		{
			// Loaded in the post-construct step, so Config is set before any
			// GetAllPendingNotifications call uses it.
			Config = JsonLocalNotificationsConfigDataService.GetData ("LocalNotificationsConfig");
		}

		public abstract List<LocalNoteDetails> GetAllPendingNotifications();
		
		protected LocalNoteDetails GetNoteDetails(LocalNotificationsConfig.LocalNoteEntry config, DateTime schedulingBase)
		{
			LocalNoteDetails noteDetails = new LocalNoteDetails();
			noteDetails.LocKey = config.TextLocKey;
			noteDetails.Category = config.Category;
			// The fire time is added only when it is positive. With a base of 10:00, delay 2 and
			// fire time 3, the result is 15:00. With a fire time of 0 or less, the result is
			// 12:00.
			noteDetails.TimeToFire = schedulingBase.AddHours(config.SchedulingDetails.DelayTime + (config.SchedulingDetails.FireTime > 0 ? config.SchedulingDetails.FireTime : 0));
			return noteDetails;
		}
	}
}
