/*
 * Combines the pending notifications of four injected builders into one new list, in a fixed
 * order: pack, quest, progression, then initial install.
 */
using BravoNor.Engine;
using System.Collections.Generic;

namespace BravoNor.LocalNotifications
{
	public class CompositeLocalNotificationBuilder : LocalNotificationBuilder
	{
		[Inject]
		public PackNotificationsBuilder PackNotificationsBuilder { private get; set; }
        
		[Inject]
		public QuestNotificationsBuilder QuestNotificationsBuilder { private get; set; }
        
		[Inject]
		public ProgressionNotificationsBuilder ProgressionNotificationsBuilder { private get; set; }
        
		[Inject]
		public InitialInstallNotificationsBuilder InitialInstallNotificationsBuilder { private get; set; }

		public override List<LocalNoteDetails> GetAllPendingNotifications()
		{
			List<LocalNoteDetails> notifications = new List<LocalNoteDetails>();
			
			// No sorting or de-duplication happens here. Ordering is left to the consumer, such as
			// the organizer in the notification component.
			notifications.AddRange (PackNotificationsBuilder.GetAllPendingNotifications());
			notifications.AddRange (QuestNotificationsBuilder.GetAllPendingNotifications());
			notifications.AddRange (ProgressionNotificationsBuilder.GetAllPendingNotifications());
			notifications.AddRange (InitialInstallNotificationsBuilder.GetAllPendingNotifications());
			
			return notifications;
		}
	}
}
