/*
 * Builds at most one initial-install notification and defines the user-state conditions used to
 * decide it. The result is empty unless a local player inventory exists, the install campaign is
 * not squelched, and the config has an InitialInstall entry. An AND of two conditions must also
 * hold: the user lacks the received-note tag, and fewer than a server-set number of days have
 * passed since install. The note is scheduled from the install time, using the first config entry.
 */
using System;
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Inventory;
using BravoNor.Utilities;
using BravoNor.Identity;

namespace BravoNor.LocalNotifications
{
	public class InitialInstallNotificationsBuilder : LocalNotificationBuilder
	{
		public const string CAMPAIGN_ID = "install";

		public const string GATS_DAYS_FROM_INSTALL_PROPERTY = "InstallNoteDaysFromInstall";
		public const int GATS_DAYS_FROM_INSTALL_DEFAULT = 1;

		[Inject]
		public LocalNoteSquelcher LocalNoteSquelcher { private get; set; }
		
		[Inject]
		public DateTimeFactory DateTimeFactory { private get; set; }
		
		[Inject]
		public GatsClientInterface GatsClient { private get; set; }
        
		[Inject]
		public UserService UserService { private get; set; }
        
		[Inject]
		public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

		/// <summary>
		/// Rebuilt on every call, so each call uses the day count the server returns at that
		/// moment.
		/// </summary>
		private UserStateCondition NoteCondition;
		
        public override List<LocalNoteDetails> GetAllPendingNotifications()
		{
			List<LocalNoteDetails> notifications = new List<LocalNoteDetails>();

			if (!PlayerInventoryHolder.HasLocalPlayerInventory())
			{
				return notifications;
			}
			
			if (LocalNoteSquelcher.IsSquelched(CAMPAIGN_ID))
			{
				return notifications;
			}

			List<LocalNotificationsConfig.LocalNoteEntry> configsForInit = Config.ConfigsForCategory(LocalNotificationManager.NotificationCategory.InitialInstall);

			if (configsForInit.Count <= 0)
			{
				return notifications;
			}

			// Falls back to 1 day when the property is not provided.
			int daysFromInstall = GatsClient.GetIntegerProperty(GATS_DAYS_FROM_INSTALL_PROPERTY, GATS_DAYS_FROM_INSTALL_DEFAULT);

			NoteCondition = new AndCondition { 
				Conditions = new List<UserStateCondition>
				{
					new UserNotHasTag {
						UserTag = Engine.Data.UserTag.ReceivedInitialInstallNote,
						UserService = UserService
					},
					new UserDaysSinceInstallIsLessThan {
						Days = daysFromInstall,
						PlayerInventoryHolder = PlayerInventoryHolder,
						DateTimeFactory = DateTimeFactory
					}
				}};

			if (!NoteCondition.UserQualifies())
			{
				return notifications;
			}

			// Only the first InitialInstall entry is used. Because the install date is the
			// scheduling base, delay hours count from install, not from now.
			notifications.Add (GetNoteDetails(configsForInit[0], PlayerInventoryHolder.GetLocalPlayerInventory().GetInstallDateTime()));

			return notifications;
		}
	}
	
	public class UserNotHasTag : UserStateCondition
	{
		public Engine.Data.UserTag UserTag;
		public UserService UserService;
		
		public bool UserQualifies()
		{
			// A tag value below 1 counts as not having the tag.
			return UserService.GetTagValue(UserTag) < 1;
		}
	}

	public class UserDaysSinceInstallIsLessThan : UserStateCondition
	{
		public int Days;
		public PlayerInventoryHolder PlayerInventoryHolder;
		public DateTimeFactory DateTimeFactory;

		public bool UserQualifies()
		{
			if (!PlayerInventoryHolder.HasLocalPlayerInventory())
			{
				return false;
			}

			// TimeSpan.Days truncates to whole days, so 1 day 23 hours gives 1. With Days = 1, the
			// user qualifies only within the first 24 hours after install.
			return (DateTimeFactory.UtcNow () - PlayerInventoryHolder.GetLocalPlayerInventory().GetInstallDateTime()).Days < Days;
		}
	}

	public class OrCondition : UserStateCondition
	{
		public List<UserStateCondition> Conditions;

		public bool UserQualifies()
		{
			bool ret = false;
			foreach (UserStateCondition condition in Conditions)
			{
				// The || short-circuits, so once one condition is true the rest are not evaluated.
				// An empty list gives false.
				ret = ret || condition.UserQualifies ();
			}
			return ret;
		}
	}

	public class AndCondition : UserStateCondition
	{
		public List<UserStateCondition> Conditions;
		
		public bool UserQualifies()
		{
			bool ret = true;
			foreach (UserStateCondition condition in Conditions)
			{
				// The && short-circuits, so after the first false no later condition is evaluated;
				// here the tag check runs before the day check. An empty list gives true.
				ret = ret && condition.UserQualifies ();
			}
			return ret;
		}
	}	
}
