using BravoNor.Common;
using BravoNor.CollectionScreen;
using BravoNor.Tests.Collection;
using Xunit;

namespace BravoNor.Tests.Screens
{
    /// <summary>
    /// The screen loader as the back and pop-to buttons use it in the running app.
    /// </summary>
    [Collection(AppStartFirst.Collection)]
    public class ScreenLoaderTests
    {
        [Fact]
        public void Popping_to_the_screen_already_on_top_keeps_it_shown()
        {
            using (var app = new RunningApp())
            {
                app.Get<ShowCollectionScreenSignal>().Dispatch();
                CollectionScreenView shown = null;
                Assert.True(RunningApp.RunFramesUntil(() => (shown = app.Find<CollectionScreenView>()) != null, 20), "the collection is shown");
                var loader = app.Get<ScreenLoader>();
                string name = loader.GetTopScreen().Name;

                // It is loaded again as the top screen, not popped with the rest of the stack.
                loader.PopToScreen(name);
                Assert.True(RunningApp.RunFramesUntil(() => app.Find<CollectionScreenView>() != null && app.Find<CollectionScreenView>() != shown, 20), "the collection is shown again");
                Assert.Equal(name, loader.GetTopScreen().Name);
            }
        }
    }
}
