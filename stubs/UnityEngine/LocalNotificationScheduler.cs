// Stand-in for the Android local-notification plugin that the app calls through AndroidJavaClass (its scheduler class,
// known by its simple name), with only the static members the app calls. The device keeps each scheduled notification
// with its due time across starts (localnotifications.json in the run folder's persistent data). One whose due time has
// passed has been received: cancels leave it, ClearReceivedNotifications drops it, and once a callback is registered it
// is handed once to the registered object's method at the next frame, on the main thread, as UnitySendMessage does,
// as {"userData": its tag, "category": its id}. Each call looks for received ones.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine
{
    internal static class LocalNotificationScheduler
    {
        private sealed class Notification
        {
            public int Id;
            public string Tag;
            public string Icon;
            public string Title;
            public string SubTitle;
            public string Ticker;
            public DateTime Due;
        }

        private static string receiverObject;
        private static string receiverMethod;
        private static bool deliveryQueued;

        internal static bool IsNamed(string className)
        {
            return className.EndsWith(".LocalNotificationScheduler", StringComparison.Ordinal);
        }

        private static string KeptFile
        {
            get { return Path.Combine(Application.persistentDataPath, "localnotifications.json"); }
        }

        private static List<Notification> Load()
        {
            return File.Exists(KeptFile) ? JsonConvert.DeserializeObject<List<Notification>>(File.ReadAllText(KeptFile)) : new List<Notification>();
        }

        private static void Save(List<Notification> kept)
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(KeptFile, JsonConvert.SerializeObject(kept, Formatting.Indented));
        }

        internal static object Call(string method, object[] args)
        {
            List<Notification> kept = Load();
            DateTime now = DateTime.UtcNow;
            object answer = null;
            switch (method)
            {
                case "ScheduleLocalNotification":
                    // (activity, seconds, icon, title, subtitle, ticker, tag, id): the id is the answer.
                    kept.Add(new Notification
                    {
                        Due = now.AddSeconds((int)args[1]), Icon = (string)args[2], Title = (string)args[3],
                        SubTitle = (string)args[4], Ticker = (string)args[5], Tag = (string)args[6], Id = (int)args[7]
                    });
                    answer = args[7];
                    break;
                case "GetNotificationCount":
                    answer = kept.Count(n => n.Due > now);
                    break;
                case "CancelNotification":
                    answer = kept.RemoveAll(n => n.Due > now && n.Id == (int)args[1]);
                    break;
                case "CancelAllNotifications":
                    kept.RemoveAll(n => n.Due > now);
                    break;
                case "ClearReceivedNotifications":
                    kept.RemoveAll(n => n.Due <= now);
                    break;
                case "RegisterLocalNotificationCallback":
                    receiverObject = (string)args[0];
                    receiverMethod = (string)args[1];
                    break;
                default:
                    throw AndroidJavaObject.NoJava(method);
            }
            Save(kept);
            if (receiverObject != null && !deliveryQueued && kept.Any(n => n.Due <= now))
            {
                deliveryQueued = true;
                PlayerLoop.Updating += Deliver;
            }
            return answer;
        }

        private static void Deliver()
        {
            PlayerLoop.Updating -= Deliver;
            deliveryQueued = false;
            GameObject receiver = GameObject.Find(receiverObject);
            if (receiver == null)
            {
                return;
            }
            List<Notification> kept = Load();
            DateTime now = DateTime.UtcNow;
            Save(kept.Where(n => n.Due > now).ToList());
            foreach (Notification received in kept.Where(n => n.Due <= now))
            {
                string json = JsonConvert.SerializeObject(new Dictionary<string, object> { { "userData", received.Tag }, { "category", received.Id } });
                foreach (MonoBehaviour behaviour in receiver.GetComponents<MonoBehaviour>())
                {
                    MessageTable.Send(behaviour, receiverMethod, json);
                }
            }
        }
    }
}
