using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Engine.Data;
using BravoNor.Game;
using BravoNor.Identity;
using BravoNor.Progression;
using BravoNor.Tests.Meta;
using BravoNor.Tests.Networking;
using strange.extensions.injector.api;
using Xunit;

namespace BravoNor.Tests.Progression
{
    public class ProgressionTests
    {
        /// <summary>
        /// The shipped progressions as the app's UnityProgressionDataService loads them (that
        /// service stays out of the build until the app context it names is in).
        /// </summary>
        sealed class ShippedProgressions : ProgressionDataService
        {
            [Inject] public ResourceLoader ResourceLoader { private get; set; }

            public ProgressionConfig GetProgressionConfig(string progressionId)
            {
                return ResourceLoader.LoadResource<ProgressionAsset, ProgressionDataConverter>("Progression/" + progressionId).ToConfig();
            }
        }

        /// <summary>
        /// The progression services as ProgressionBinder binds them, over the player's user.
        /// </summary>
        static ProgressionUtility Progression(MetaTestClient client)
        {
            IInjectionBinder binder = client.Binder;
            PlayerBindings.BindUser(client);
            binder.Bind<ProgressionDataService>().To<ShippedProgressions>().ToSingleton();
            binder.Bind<PvEProgressTracker>().To<UserTagPveProgressTracker>().ToSingleton();
            binder.Bind<ProgressionUtility>().To<ProgressionUtilityImpl>().ToSingleton();
            binder.Bind<GameConfig>().ToSingleton();
            binder.Bind<RecordGameWonCommand>();
            var progression = client.Get<ProgressionUtility>();
            progression.Init();
            return progression;
        }

        [Fact]
        public void A_won_node_moves_the_plant_campaign_to_its_next_battle_and_the_win_is_kept_with_the_player()
        {
            var client = new MetaTestClient(new FrameLoop());
            var progression = Progression(client);
            var config = client.Get<GameConfig>();

            progression.SetGameConfigForNextPlantProgression();
            Assert.Equal(0, config.ProgressionNode.NodeIndex);
            Assert.Equal(0, progression.GetAlmanacUnlockCount());

            // As GameWonSignal's commands record a won PvE match.
            client.Get<RecordGameWonCommand>().Execute();

            progression.SetGameConfigForNextPlantProgression();
            Assert.Equal("Campaign_Plant_001", config.ProgressionNode.ProgressionName);
            Assert.Equal(1, config.ProgressionNode.NodeIndex);
            Assert.True(progression.HasNextBattleInCurrentProgression());
            Assert.Equal(1, progression.GetAlmanacUnlockCount());

            // The win is in the player's saved user: a fresh load sees it.
            var reloaded = new LocalUserService();
            client.Binder.injector.Inject(reloaded);
            reloaded.LoadUser();
            Assert.Equal(1, reloaded.GetTagValue(DynamicTagType.PveProgressWins, "3-0"));

            // Winning the last node finishes the campaign: it stays on its final node.
            client.Get<RecordGameWonCommand>().Execute();
            progression.SetGameConfigForNextPlantProgression();
            Assert.Equal(1, config.ProgressionNode.NodeIndex);
            Assert.False(progression.HasNextBattleInCurrentProgression());
        }
    }
}
