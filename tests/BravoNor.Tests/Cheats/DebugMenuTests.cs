using System.Linq;
using System.Reflection;
using BravoNor.Application;
using BravoNor.Cheats;
using BravoNor.Tests.Collection;
using BravoNor.Utilities;
using UnityEngine;
using Xunit;

namespace BravoNor.Tests.Cheats
{
    /// <summary>
    /// The debug menu of a cheats build: the swipe its view reports shows the menu with a button
    /// per group the scope commands add, and the next swipe hides it. (The engine's touches reach
    /// the view's swipe tracking only from a device's screen, so the test starts at the view's
    /// gesture signal.)
    /// </summary>
    [Collection(AppStartFirst.Collection)]
    public class DebugMenuTests
    {
        sealed class CheatsBuild : DefineReader
        {
            public override bool IsCheatsEnabled()
            {
                return true;
            }
        }

        [Fact]
        public void The_swipe_shows_the_debug_menu_with_the_groups_and_the_next_swipe_hides_it()
        {
            FieldInfo instance = typeof(DefineReader).GetField("Instance", BindingFlags.NonPublic | BindingFlags.Static);
            instance.SetValue(null, new CheatsBuild());
            try
            {
                using (var app = new RunningApp(AppStartStage.InitScreenHidden))
                {
                    DebugMenuComponent view = app.Find<DebugMenuComponent>();
                    Assert.True(RunningApp.RunFramesUntil(() => view.GetComponent<DebugMenuMediator>() != null && view.enabled), "the debug menu joined the context");

                    view.ShowOrHideMenuGestureDetected.Dispatch();
                    Transform menu = null;
                    Assert.True(RunningApp.RunFramesUntil(() => (menu = view.transform.Find("Debug Menu")) != null && menu.GetComponentsInChildren<RectTransform>().Any(t => t.name == "Menu Item: Quests")), "the menu shows the quest group");
                    var groups = menu.GetComponentsInChildren<RectTransform>().Select(t => t.name).Where(n => n.StartsWith("Menu Item: ")).ToList();
                    Assert.Contains("Menu Item: Persistence", groups);
                    Assert.Contains("Menu Item: PVP", groups);
                    Assert.Contains("Menu Item: Logging", groups);

                    view.ShowOrHideMenuGestureDetected.Dispatch();
                    Assert.True(RunningApp.RunFramesUntil(() => view.transform.Find("Debug Menu") == null), "the menu is hidden");
                }
            }
            finally
            {
                instance.SetValue(null, null);
            }
        }

        /// <summary>
        /// The performance overlay's memory run, as the debug menu's performance entries start it,
        /// on this machine's player (not Android): the resident memory shows the zero reading.
        /// </summary>
        [Fact]
        public void The_memory_overlay_shows_off_Android()
        {
            FieldInfo instance = typeof(DefineReader).GetField("Instance", BindingFlags.NonPublic | BindingFlags.Static);
            instance.SetValue(null, new CheatsBuild());
            try
            {
                using (var app = new RunningApp(AppStartStage.InitScreenHidden))
                {
                    app.Get<ShowPerformanceMetricsSignal>().Dispatch(PerformanceRunType.Memory);
                    CheatsPerformanceMetricsView view = null;
                    Assert.True(RunningApp.RunFramesUntil(() => (view = app.Find<CheatsPerformanceMetricsView>()) != null && view.TotalResidentSizeText.text == "0"), "the overlay shows the resident memory");
                }
            }
            finally
            {
                instance.SetValue(null, null);
            }
        }
    }
}
