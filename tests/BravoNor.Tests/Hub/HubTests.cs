using BravoNor.Common;
using BravoNor.Game;
using BravoNor.Inventory;
using BravoNor.LandingScreen;
using BravoNor.ProgressionScreen;
using BravoNor.Tests.Collection;
using Xunit;

namespace BravoNor.Tests.Hub
{
    /// <summary>
    /// The hub from the app's start: the Application scene loaded as the player loads it, against the stand-in
    /// server. A new device answers the age gate, the SkipTutorials cheat marks the first-time flow done, and the
    /// restarted app lands a returning player on the landing screen, whose plant headquarters button opens the
    /// progression map and whose back button returns.
    /// </summary>
    [Collection(AppStartFirst.Collection)]
    public class HubTests
    {
        [Fact]
        public void A_returning_player_lands_on_the_landing_screen_and_goes_to_the_plant_headquarters_and_back()
        {
            using (var app = new RunningApp(AppStartStage.LandingScreenShown))
            {
                var inventory = app.Get<PlayerInventoryHolder>().GetLocalPlayerInventory();
                Assert.Equal(inventory.GetTotalGems().ToString(), UnityEngine.Object.FindObjectOfType<GemCounterView>().CountLabel.text);

                RunningApp.Tap(UnityEngine.Object.FindObjectOfType<LandingScreenPlantHqView>().Button);
                Assert.True(RunningApp.RunFramesUntil(() => UnityEngine.Object.FindObjectsOfType<ProgressionNodeView>().Length > 0, 30), "the plant headquarters shows its nodes");
                RunningApp.RunFramesUntil(() => false, 1);
                Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<ProgressionNodeView>().Length);
                Assert.Null(UnityEngine.Object.FindObjectOfType<LandingScreenPlantHqView>());

                RunningApp.Tap(UnityEngine.Object.FindObjectOfType<PopScreensButtonView>().gameObject);
                Assert.True(RunningApp.RunFramesUntil(() => UnityEngine.Object.FindObjectOfType<LandingScreenPlantHqView>() != null, 30), "back returns to the landing screen");
                RunningApp.RunFramesUntil(() => false, 1);
                Assert.Null(UnityEngine.Object.FindObjectOfType<ProgressionScreenView>());
                Assert.True(app.AppRootObject != null, "the application root stays");
            }
        }
    }
}
