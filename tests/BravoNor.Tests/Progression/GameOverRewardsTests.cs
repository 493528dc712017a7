using System.Linq;
using BravoNor.Application;
using BravoNor.Core.Services;
using BravoNor.Engine;
using BravoNor.Game;
using BravoNor.GameOver;
using BravoNor.Inventory;
using BravoNor.Tests.Meta;
using BravoNor.Tests.Networking;
using strange.extensions.injector.api;
using Xunit;

namespace BravoNor.Tests.Progression
{
    public class GameOverRewardsTests
    {
        [Fact]
        public void A_first_won_node_opens_its_reward_pack_from_the_shipped_pack_data_into_the_inventory()
        {
            using (var server = new GameServerProcess())
            {
                var loop = new FrameLoop();
                var client = new MetaTestClient(loop, server.BaseUrl);
                // The remote config comes from this test's server.
                PlayerBindings.BindRemoteConfig(client, loop, server);
                IInjectionBinder binder = client.Binder;
                // As InventoryBinder and GameOverFlowBinder bind them.
                binder.Bind<SilverCardsInfoProvider>().To<SilverCardsInfoProviderImpl>().ToSingleton();
                binder.Bind<LocalDataStore.LocalDataProvider>().To<LocalDataStore.LocalDataProviderImpl>().ToSingleton();
                binder.Bind<LocalDataStore.LocalDataPersister>().ToSingleton();
                binder.Bind<AddCardsToLocalPlayerInventorySignal>().ToSingleton();
                binder.Bind<AddSilverToLocalPlayerInventorySignal>().ToSingleton();
                binder.Bind<AddHeroesToLocalPlayerInventorySignal>().ToSingleton();
                binder.Bind<AddUnownedInitialCardsForHeroSignal>().ToSingleton();
                binder.Bind<Decks.EnsureDeckExistsForHeroSignal>().ToSingleton();
                client.Commands.Bind<AddCardsToLocalPlayerInventorySignal>().To<AddCardsToLocalPlayerInventoryCommand>();
                client.Commands.Bind<AddSilverToLocalPlayerInventorySignal>().To<AddSilverToLocalPlayerInventoryCommand>();
                binder.Bind<GameOverRewardsGenerator>().To<ClientGameOverRewardsGenerator>().ToSingleton();
                binder.Bind<GameOverRewardsPersister>().To<ClientGameOverRewardsPersister>().ToSingleton();
                var packs = client.Get<PackDataModel>();
                // Loads the shipped pack data, which the rewards generator draws on for the pack.
                packs.SetPackData(client.Get<StringLoader>().Load(client.Get<FilePaths>().GetPackDataPath()));
                binder.Bind<NodeDataService>().To<JsonNodeDataService>().ToSingleton();

                // The shipped plants node, its post-game reward naming the shipped plants pack.
                var node = client.Get<NodeDataService>().GetNode("PvE_Node_Plants");
                // Adds PlantsPack to the loaded node's reward list for this test only.
                node.PostGameConfig.RewardPackIds.Add("PlantsPack");
                var request = new GameOverCoordinationRequest
                {
                    WonGame = true,
                    WasPveGame = true,
                    FirstWinForNode = true,
                    ProgressionNode = new BravoNor.Progression.ProgressionNode("Campaign_Plant_001", 3, node.Id, 0),
                    NodeConfig = node,
                };
                // Generating computes the rewards. Persist then applies them to the inventory,
                // which is checked afterwards.
                request.GameRewards = client.Get<GameOverRewardsGenerator>().GenerateRewards(request);
                client.Get<GameOverRewardsPersister>().Persist(request);

                var pack = request.GameRewards.Packs.Single();
                Assert.Equal(3, pack.Contents.Count);
                var inventory = client.Inventory;
                // Three cards in total: the pack's contents are the only cards in the inventory.
                Assert.Equal(3, inventory.Cards.Values.Sum());
                foreach (var card in pack.Contents)
                {
                    // Content ids are strings holding card ids.
                    Assert.True(inventory.Cards[int.Parse(card.Id)] > 0);
                }
                Assert.Contains(int.Parse(pack.Contents[0].Id), new[] { 101, 102 });

                // A won node replayed gives nothing more.
                request.FirstWinForNode = false;
                // Replaying with FirstWinForNode false adds no cards, so the total stays at 3.
                request.GameRewards = client.Get<GameOverRewardsGenerator>().GenerateRewards(request);
                client.Get<GameOverRewardsPersister>().Persist(request);
                Assert.Equal(3, inventory.Cards.Values.Sum());

                // A loss played to the end pays the node's silver for a loss (with the remote
                // config's delta): the shipped silver cards are still to be bought, so the silver
                // cap does not take it.
                int silver = inventory.SilverAcquired;
                request.WonGame = false;
                request.GameRewards = client.Get<GameOverRewardsGenerator>().GenerateRewards(request);
                client.Get<GameOverRewardsPersister>().Persist(request);
                Assert.False(request.GameRewards.MaxSilverAcquired);
                Assert.True(request.GameRewards.Silver > 0);
                // Persisting adds exactly the generated silver, nothing more and nothing less.
                Assert.Equal(silver + request.GameRewards.Silver, inventory.SilverAcquired);
            }
        }
    }
}
