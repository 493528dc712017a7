/*
 * Bridges the game to an Android Java plugin that schedules, counts, cancels and clears local
 * notifications, and turns the plugin's JSON callbacks back into notification data. Start must run
 * first, because every plugin call passes the activity and plugin class that Start looks up.
 * ScheduleLocalNotificationInDays and ScheduleLocalNotificationInSeconds build an
 * AndroidNotificationData from one text and a category. They register the callback once, through a
 * static flag shared by all instances, and then pass the data to ScheduleLocalNotification. That
 * method does nothing unless the player's stored SendNotifications setting is on. Incoming
 * callbacks are parsed in LocalNotificationReceived and raised through the OnLocalNotifications
 * event.
 */
using MiniJSON;
using BravoNor.Engine;
using BravoNor.LocalDataStore;
using strange.extensions.signal.impl;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.LocalNotifications
{
    public class LocalNotificationManager : MonoBehaviour
    {
        /// <summary>
        /// NumericCategory also serves as the notification id: ScheduleLocalNotification sends it
        /// to the plugin and expects the same value back. UserInfo stays null unless something sets
        /// it.
        /// </summary>
        public class LocalNotificationData
        {
            public int NumericCategory;
            public IDictionary UserInfo;
            public LocalNotificationData()
            {
                this.UserInfo = null;
            }

            public LocalNotificationData(int numericCategory)
            {
                this.NumericCategory = numericCategory;
                this.UserInfo = null;
            }
        }

        public class AndroidNotificationData : LocalNotificationData
        {
            public string Title;
            public string SubTitle;
            public string Ticker;
            public int WaitTimeInSeconds;

            public AndroidNotificationData()
            {
            }

            public AndroidNotificationData(string title, string subTitle, string ticker, int numericCategory, int waitTimeInSeconds) : base(numericCategory)
            {
                this.Title = title;
                this.SubTitle = subTitle;
                this.Ticker = ticker;
                this.WaitTimeInSeconds = waitTimeInSeconds;
            }

            /// <summary>
            /// UserInfo must really be a Dictionary&lt;string, string&gt;, or the cast throws
            /// InvalidCastException. Each string value goes through ICloneable.Clone, which for
            /// strings returns the same instance.
            /// </summary>
            public static AndroidNotificationData Clone(AndroidNotificationData original)
            {
                AndroidNotificationData androidNotificationData = new AndroidNotificationData();
                androidNotificationData.Title = original.Title;
                androidNotificationData.SubTitle = original.SubTitle;
                androidNotificationData.Ticker = original.Ticker;
                androidNotificationData.NumericCategory = original.NumericCategory;
                androidNotificationData.WaitTimeInSeconds = original.WaitTimeInSeconds;
                androidNotificationData.UserInfo = ((original.UserInfo == null) ? null : CloneDictionaryCloningValues((Dictionary<string, string>)original.UserInfo));
                return androidNotificationData;
            }
        }

        /// <summary>
        /// ScheduleLocalNotification only logs and rejects this type; nothing in this class
        /// schedules it.
        /// </summary>
        public class IOSNotificationData : LocalNotificationData
        {
            public string Content;
            public int BadgeNum;
            public string RingtoneName;
            public string Action;
            public int WaitTimeInSeconds;
            public bool HasAction;

            public IOSNotificationData()
            {
            }

            public IOSNotificationData(string content, int badgeNum, string ringtonName, string action, int numericCategory, int waitTimeInSeconds, bool hasAction = true) : base(numericCategory)
            {
                this.Content = content;
                this.BadgeNum = badgeNum;
                this.RingtoneName = ringtonName;
                this.Action = action;
                this.WaitTimeInSeconds = waitTimeInSeconds;
                this.HasAction = hasAction;
            }

            public static IOSNotificationData Clone(IOSNotificationData original)
            {
                IOSNotificationData iOSNotificationData = new IOSNotificationData();
                iOSNotificationData.Content = original.Content;
                iOSNotificationData.BadgeNum = original.BadgeNum;
                iOSNotificationData.RingtoneName = original.RingtoneName;
                iOSNotificationData.Action = original.Action;
                iOSNotificationData.UserInfo = ((original.UserInfo == null) ? null : CloneDictionaryCloningValues((Dictionary<string, string>)original.UserInfo));
                iOSNotificationData.NumericCategory = original.NumericCategory;
                iOSNotificationData.WaitTimeInSeconds = original.WaitTimeInSeconds;
                iOSNotificationData.HasAction = original.HasAction;
                return iOSNotificationData;
            }
        }

        public delegate void OnLocalNotificationEvent(LocalNotificationData notifData);

        /// <summary>
        /// The explicit values make the members 1, 2, 3, 5, 6 and 7, so 4 is unused. These ints
        /// become NumericCategory, so they are also the ids used to cancel a category.
        /// </summary>
        public enum NotificationCategory
        {
            PackAvailable = 1,
            PackExpiring,
            QuestAvailable,
            InitialInstall = 5,
            Reactivation,
            ReactivationFollowUp
        }

        private const string LocalNotificationPluginPackageName = "com.ea.localnotificationscheduler.LocalNotificationScheduler";

        private AndroidJavaObject activityInstance;

        private AndroidJavaClass localNotificationPluginClass;

        /// <summary>
        /// ANDROID_USER_DATA_KEY holds the same text as the "userData" key that
        /// LocalNotificationReceived reads, although that method uses the literal.
        /// </summary>
        public const string STATIC_INSTANCE_NAME = "_localNotificationManager";

        public const string CATEGORY_KEY = "category";

		public const string ANDROID_USER_DATA_KEY = "userData";

        /// <summary>
        /// Sent as the icon argument of every scheduled notification.
        /// </summary>
        public const string ANDROID_NOTIFACTION_ICON = "notification_icon";

        /// <summary>
        /// Static, so one successful registration counts for every instance. Nothing in this class
        /// sets it back to false.
        /// </summary>
        private static bool Registered = false;

		public event OnLocalNotificationEvent OnLocalNotifications;

		[Inject]
		public ChannelLogger Logger { private get; set; }

		[Inject]
		public LocalDataProvider LocalDataProvider { private get; set; }

        /// <summary>
        /// The copy keeps the original's capacity and key comparer, so lookups behave the same. A
        /// null value throws NullReferenceException when Clone is called on it.
        /// </summary>
        public static Dictionary<TKey, TValue> CloneDictionaryCloningValues<TKey, TValue>(Dictionary<TKey, TValue> original) where TValue : ICloneable
        {
            Dictionary<TKey, TValue> dictionary = new Dictionary<TKey, TValue>(original.Count, original.Comparer);
            foreach (KeyValuePair<TKey, TValue> item in original)
            {
                dictionary.Add(item.Key, (TValue)item.Value.Clone());
            }

            return dictionary;
        }


		public bool IsLocalNotificationEnabled()
		{
			// The setting is read again on every call, so a change takes effect on the next
			// schedule.
			return LocalDataProvider.GetLocalData().SendNotifications;
		}

		public int GetLocalNotificationCount()
		{
			return this.localNotificationPluginClass.CallStatic<int>("GetNotificationCount", new object[]
			{
				this.activityInstance
			});
		}

		/// <summary>
		/// timeOffsetInSeconds is added after the clamp and is not clamped itself. For example, a
		/// wait of -5 with an offset of 10 becomes 0 + 10 = 10 seconds.
		/// </summary>
		public void ScheduleLocalNotification(LocalNotificationData localNotif, int timeOffsetInSeconds = 0)
		{
			if (!IsLocalNotificationEnabled()) {
				return;
			}

			if (localNotif == null) {
				Logger.LogVerbose("LOCAL_NOTES", "Notification couldn't be scheduled. Input localNotif was NULL.");
			} else if (localNotif as IOSNotificationData != null) {
				Logger.LogVerbose("LOCAL_NOTES", "iOSLocalNotificationData is used on non-iOS platform");
			} else {
				AndroidNotificationData an;
				if ((an = (localNotif as AndroidNotificationData)) != null) {
					if (an.WaitTimeInSeconds < 0) {
						Logger.LogVerbose("LOCAL_NOTES", "A notitication cannot have a negative wait time, setting it to Zero");
						// This writes to the caller's object, so the clamp remains after the call.
						an.WaitTimeInSeconds = 0;
					}
					// The category goes to the plugin twice, once as a string and once as an int.
					int retVal = this.localNotificationPluginClass.CallStatic<int>("ScheduleLocalNotification", new object[]{
						this.activityInstance,
					    an.WaitTimeInSeconds + timeOffsetInSeconds,
						ANDROID_NOTIFACTION_ICON,
						an.Title,
						an.SubTitle,
						an.Ticker,
						an.NumericCategory.ToString(),
						an.NumericCategory
					});
					// The plugin signals failure with -1. A failed call logs a warning and creates
					// nothing.
					if (retVal == -1) {
						Logger.LogWarning("LOCAL_NOTES", "Notification couldn't be scheduled, likely you are playing on a platform that doesn't support notifications.");
						return;
					}
					// With category 0, any returned id is accepted. Otherwise the id must equal
					// the category: scheduling category 3 must return 3, or a verbose message is
					// logged.
					if (an.NumericCategory != 0 && retVal != an.NumericCategory) {
						Logger.LogVerbose("LOCAL_NOTES", "Android ScheduleLocalNotification returned invalid notification ID. Input: " + an.NumericCategory + " output: " + retVal);
						return;
					}
					Logger.LogVerbose("LOCAL_NOTES", "Created notification, ID: " + retVal);
				} else {
					Logger.LogVerbose("LOCAL_NOTES", "Notification couldn't be scheduled. Input localNotif was neither iOS Data nor Android Data.");
				}
			}
		}

		public void CancelAllLocalNotifications()
		{
			this.Logger.LogVerbose("LOCAL_NOTES", "CancelAllLocalNotifications");
			this.localNotificationPluginClass.CallStatic("CancelAllNotifications", new object[]
			{
				this.activityInstance
			});
		}

		public void CancelLocalNotficationCategory(int numericCategory)
		{
			// The plugin returns how many notifications it cancelled for this id, and that count
			// is only logged.
			int num = this.localNotificationPluginClass.CallStatic<int>("CancelNotification", new object[]{
				this.activityInstance,
				numericCategory
			});
			this.Logger.LogVerbose("LOCAL_NOTES", "Found " + num + " notifications to cancel for category " + numericCategory);
		}

		public void ClearReceivedNotifications()
		{
			this.Logger.LogVerbose("LOCAL_NOTES", "Clearing received notifications");
			this.localNotificationPluginClass.CallStatic("ClearReceivedNotifications", new object[]
			{
				this.activityInstance
			});
		}

		private void GetAndroidLocalNotificationPlugin()
		{
			// Unity's UnityPlayer class exposes the running activity, which every plugin call
			// needs as its first argument.
			AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			if(androidJavaClass != null)
			{
				this.activityInstance = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
			}
			this.localNotificationPluginClass = new AndroidJavaClass(LocalNotificationPluginPackageName);
		}

		/// <summary>
		/// This is called only lazily, from ScheduleLocalNotificationInSeconds, so callbacks arrive
		/// only after the first schedule made through that path. The plugin receives this object's
		/// name and the name of the receiving method. If the plugin class is missing, Registered
		/// stays false and the next schedule tries again.
		/// </summary>
		private void RegisterForEvents()
		{
			if(this.localNotificationPluginClass != null)
			{
				this.Logger.LogVerbose("LOCAL_NOTES", "Local notification callback for " + base.gameObject.name);
				this.localNotificationPluginClass.CallStatic("RegisterLocalNotificationCallback", new object[]
				{
					base.gameObject.name,
					"LocalNotificationReceived"
				});
				Registered = true;
			}
		}

		/// <summary>
		/// JSON that is not an object is ignored without a log. A non-string "userData" makes the
		/// cast throw InvalidCastException. For example, {"category":3,"userData":"x"} gives
		/// NumericCategory 3 and a UserInfo of {"userData":"x","category":"3"}.
		/// </summary>
		private void LocalNotificationReceived(string jsonData)
		{
			this.Logger.LogVerbose("LOCAL_NOTES", "Got a Local Notfication Callback: " + jsonData);
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			Dictionary<string, object> dictionary2 = Json.Deserialize(jsonData) as Dictionary<string, object>;
			if(dictionary2 != null)
			{
				LocalNotificationData localNotificationData = new LocalNotificationData();
				if(dictionary2.ContainsKey("userData"))
				{
					dictionary.Add("userData", (string)dictionary2["userData"]);
				}
				else
				{
					this.Logger.LogVerbose("LOCAL_NOTES", "Received local notification witho no \"userData\" field.");
				}
				if(dictionary2.ContainsKey("category"))
				{
					dictionary.Add("category", dictionary2["category"].ToString());
					// MiniJSON yields whole numbers as long, so those are narrowed to int here; any
					// other value gives no number and the category falls back to 0, while the string
					// copy in UserInfo keeps the value.
					int? num = (dictionary2["category"] is long) ? (int?)(int)(long)dictionary2["category"] : dictionary2["category"] as int?;
					localNotificationData.NumericCategory = ((!num.HasValue) ? 0 : num.Value);
				}
				else
				{
					this.Logger.LogVerbose("LOCAL_NOTES", "Received local notification without \"category\" field.");
				}
				// UserInfo is set even when neither field was found, so handlers get an empty
				// dictionary, not null.
				localNotificationData.UserInfo = dictionary;
				// The event is raised only when it has subscribers; otherwise the callback is
				// dropped.
				if(this.OnLocalNotifications != null)
				{
					this.OnLocalNotifications(localNotificationData);
				}
			}
		}

		private void UnregisterForEvents()
		{
		}

		private void Start()
		{
			this.GetAndroidLocalNotificationPlugin();
		}

        /// <summary>
        /// One day is 86400 seconds, so 2 days gives 172800. The product is an int, so very large
        /// day counts overflow.
        /// </summary>
        public void ScheduleLocalNotificationInDays(int days, string text, NotificationCategory category)
        {
            int seconds = days * 24 * 3600;
            ScheduleLocalNotificationInSeconds(seconds, text, category);
        }

        /// <summary>
        /// The plugin callback is registered before the first schedule, so the notification's later
        /// callback can reach this object.
        /// </summary>
        public void ScheduleLocalNotificationInSeconds(int seconds, string text, NotificationCategory category)
        {
			if(!LocalNotificationManager.Registered)
			{
				RegisterForEvents();
			}

            // The one text fills the title, subtitle and ticker. The category cast becomes the
            // notification id, and no extra offset is added.
            AndroidNotificationData androidNotificationData = new AndroidNotificationData(text, text, text, (int)category, seconds);
			ScheduleLocalNotification(androidNotificationData);
        }

        public void Update()
        {
        }

        public void ClearBadgeNumber()
        {
			this.Logger.LogVerbose("LOCAL_NOTES", "ClearBadgeNumber");	
        }
    }
}
