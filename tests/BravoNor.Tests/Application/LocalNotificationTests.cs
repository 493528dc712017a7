extern alias PlayerStandIn;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BravoNor.Application;
using BravoNor.Engine.Utilities;
using BravoNor.Identity;
using BravoNor.LocalNotifications;
using BravoNor.Tests.Collection;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

namespace BravoNor.Tests.Application
{
    /// <summary>
    /// Local reminders as the app schedules them at quit (the shipped config's install reminder, a day after the install
    /// the server dated), on the device's notification plugin: kept across starts, and handed back to the app once due.
    /// </summary>
    [Collection(AppStartFirst.Collection)]
    public class LocalNotificationTests
    {
        [Fact]
        public void The_reminder_the_quit_schedules_is_counted_at_the_next_start_and_delivered_to_the_app_once_due()
        {
            using (var app = new RunningApp(AppStartStage.InitScreenHidden))
            {
                // The first sync (as after the first match) dates the install on the server.
                Assert.True(app.Sync<SyncPlayerInventorySignal>(SyncLevelRequired.AlwaysTry) == true, "the inventory is synced");
                // The engine's quit: OnApplicationQuit schedules the reminders; then the next start.
                UnityEngine.Object.FindObjectOfType<HeroesLocalNotificationComponent>().OnApplicationQuit();
                UnityEngine.Object.Destroy(app.AppRootObject);
                PlayerLoop.RunFrame();
                PlayerStandIn::Player.Program.LoadApplicationScene(typeof(AppRoot));
                RunningApp.RunFramesUntil(() => false, 1);
                var notes = UnityEngine.Object.FindObjectOfType<HeroesLocalNotificationComponent>();
                Assert.Equal(1, notes.GetLocalNotificationCount());

                // A day on, the device has received it.
                string kept = Path.Combine(UnityEngine.Application.persistentDataPath, "localnotifications.json");
                JArray reminders = JArray.Parse(File.ReadAllText(kept));
                reminders[0]["Due"] = DateTime.UtcNow.AddMinutes(-1);
                File.WriteAllText(kept, reminders.ToString());
                var received = new List<LocalNotificationManager.LocalNotificationData>();
                notes.OnLocalNotifications += received.Add;
                // To the background and back: the app's schedule pass calls the plugin, the callback registered.
                PlayerLoop.SendApplicationPause(true);
                PlayerLoop.SendApplicationPause(false);
                RunningApp.RunFramesUntil(() => false, 1);

                Assert.Equal(((int)LocalNotificationManager.NotificationCategory.InitialInstall).ToString(), received.Single().UserInfo["category"]);
            }
        }
    }
}
