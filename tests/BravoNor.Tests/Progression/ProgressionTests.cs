using BravoNor.Application;
using BravoNor.Engine.Data;
using BravoNor.Game;
using BravoNor.Identity;
using BravoNor.Progression;
using BravoNor.Tests.Meta;
using BravoNor.Tests.Networking;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using Xunit;

namespace BravoNor.Tests.Progression
{
    public class ProgressionTests
    {
        /// <summary>
        /// The progression services as ProgressionBinder binds them, over the player's user.
        /// </summary>
        static ProgressionUtility Progression(MetaTestClient client)
        {
            IInjectionBinder binder = client.Binder;
            PlayerBindings.BindUser(client);
            // The context is bound under the CONTEXT name that the progression bindings are
            // resolved with.
            binder.Bind<IContext>().ToValue(new MVCSContext()).ToName(ContextKeys.CONTEXT);
            binder.Bind<GameObjectInstantiator>().To<UnityGameObjectInstantiator>().ToSingleton();
            binder.Bind<ResourceInstantiator>().To<UnityResourceInstantiator>().ToSingleton().ToName(AppContext.AppRootBindingNames.ResourceLoader);
            ProgressionBinder.GetInstance().BindInjections(binder);
            binder.Bind<GameConfig>().ToSingleton();
            binder.Bind<RecordGameWonCommand>();
            var progression = client.Get<ProgressionUtility>();
            // Must run before any of the progression queries below.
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
            // Before any win, the campaign sits on node 0 and nothing in the almanac is unlocked.
            Assert.Equal(0, config.ProgressionNode.NodeIndex);
            Assert.Equal(0, progression.GetAlmanacUnlockCount());

            // As GameWonSignal's commands record a won PvE match.
            client.Get<RecordGameWonCommand>().Execute();

            // One recorded win moves the campaign from node 0 to node 1 and unlocks one almanac
            // entry.
            progression.SetGameConfigForNextPlantProgression();
            Assert.Equal("Campaign_Plant_001", config.ProgressionNode.ProgressionName);
            Assert.Equal(1, config.ProgressionNode.NodeIndex);
            Assert.True(progression.HasNextBattleInCurrentProgression());
            Assert.Equal(1, progression.GetAlmanacUnlockCount());

            // The win is in the player's saved user: a fresh load sees it.
            var reloaded = new LocalUserService();
            // A fresh instance is built and injected, because client.Get would return the bound
            // singleton with the win still in memory. Only the persisted state can show up here.
            client.Binder.injector.Inject(reloaded);
            reloaded.LoadUser();
            Assert.Equal(1, reloaded.GetTagValue(DynamicTagType.PveProgressWins, "3-0"));

            // Winning the last node finishes the campaign: it stays on its final node.
            client.Get<RecordGameWonCommand>().Execute();
            // A second win leaves the node index at 1 and reports no next battle.
            progression.SetGameConfigForNextPlantProgression();
            Assert.Equal(1, config.ProgressionNode.NodeIndex);
            Assert.False(progression.HasNextBattleInCurrentProgression());
        }
    }
}
