using System.Collections.Generic;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.CopernicusEvents;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Draper;
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;
using BravoNor.Engine;
using BravoNor.Game;
using BravoNor.HeroReward;
using BravoNor.Identity;
using BravoNor.Inventory;
using BravoNor.LocalDataStore;
using BravoNor.Progression;
using BravoNor.Quests;
using BravoNor.Tests.Game;
using BravoNor.Tests.Meta;
using BravoNor.Tests.Networking;
using BravoNor.Utilities;
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using Xunit;

namespace BravoNor.Tests.Progression
{
    public class QuestTests
    {
        /// <summary>
        /// The ad service's targeting attributes that quest requests carry: none in a test.
        /// </summary>
        sealed class NoDraperAttributes : DraperAttributesBuilderInterface
        {
            public Dictionary<string, string> BuildCurrentAttributes() { return new Dictionary<string, string>(); }
        }

        sealed class RecordingSyncRequest : SyncRequest
        {
            public bool? Success;

            public override void OnCompletion(bool success)
            {
                Success = success;
            }
        }

        /// <summary>
        /// The app's quest services as QuestsBinder binds them, with the player's user, on top of
        /// the collection client, with the remote config the server serves.
        /// </summary>
        static void BindQuests(MetaTestClient client, FrameLoop loop, GameServerProcess server)
        {
            IInjectionBinder binder = client.Binder;
            PlayerBindings.BindUser(client);
            // The player's progression as ProgressionBinder binds it: the feature unlocks count its games.
            binder.Bind<IContext>().ToValue(new MVCSContext()).ToName(ContextKeys.CONTEXT);
            binder.Bind<GameObjectInstantiator>().To<UnityGameObjectInstantiator>().ToSingleton();
            binder.Bind<ResourceInstantiator>().To<UnityResourceInstantiator>().ToSingleton().ToName(AppContext.AppRootBindingNames.ResourceLoader);
            ProgressionBinder.GetInstance().BindInjections(binder);
            binder.Bind<DateTimeFactory>().To<SystemDateTimeFactory>().ToSingleton();
            binder.Bind<LocalDataProvider>().To<LocalDataProviderImpl>().ToSingleton();
            binder.Bind<LocalDataPersister>().ToSingleton();
            binder.Bind<FunnelProgressPersister>().ToSingleton();
            PlayerBindings.BindRemoteConfig(client, loop, server);
            binder.Bind<DraperAttributesBuilderInterface>().ToValue(new NoDraperAttributes());
            binder.Bind<HeroesQuestSettings>().ToValue(new GameObject("QuestSettings").AddComponent<HeroesQuestSettingsComponent>());
            binder.Bind<GameConfig>().ToSingleton();
            // Telemetry: the events are dispatched, not sent.
            binder.Bind<SendCopernicusGameCurrencyEventSignal>().ToSingleton();
            binder.Bind<SendCopernicusQuestEventSignal>().ToSingleton();
            binder.Bind<SendCopernicusFuQuestEventSignal>().ToSingleton();
            QuestsBinder.GetInstance().BindInjections(binder);
            client.Get<ProgressionUtility>().Init();
            // The shipped feature unlock progression, as the start sequence configures it.
            binder.Bind<InitFeatureUnlockUtilsCommand>();
            client.Get<InitFeatureUnlockUtilsCommand>().Execute();
            binder.Bind<LoadQuestSettingsCommand>();
            client.Get<LoadQuestSettingsCommand>().Execute();
            // The popups are views: their signal is dispatched to no command.
            binder.Bind<ShowQuestPopupsSignal>().ToSingleton();
            client.Commands.Bind<RecordQuestProgressSignal>().To<RecordQuestProgressCommand>();
            binder.Bind<LoadLocalQuestProgressCommand>();
            client.Get<LoadLocalQuestProgressCommand>().Execute();
        }

        static string ShippedQuests()
        {
            var root = new System.IO.DirectoryInfo(System.AppContext.BaseDirectory);
            while (!System.IO.File.Exists(System.IO.Path.Combine(root.FullName, "BravoNor.sln")))
            {
                root = root.Parent;
            }
            return System.IO.Path.Combine(root.FullName, "stubs", "GameServer", "Content", "Quests.json");
        }

        [Fact]
        public void Quests_from_the_shipped_list_are_received_progressed_by_a_won_match_synced_claimed_and_refreshed()
        {
            using (var server = new GameServerProcess(2000, "--quests", ShippedQuests()))
            {
                var loop = new FrameLoop();
                var client = new MetaTestClient(loop, server.BaseUrl);
                BindQuests(client, loop, server);
                client.Commands.Bind<SyncQuestProgressSignal>().To<SyncQuestProgressCommand>();
                var quests = client.Get<QuestProvider>();
                var redeemer = client.Get<QuestWebRedeemer>();
                System.Func<AwardedQuests> getActiveQuests = () =>
                {
                    AwardedQuests answer = null;
                    redeemer.GetActiveQuests(new GetActiveQuestsData { maxQuests = 2 }, q => answer = q, e => { });
                    loop.RunUntil(() => answer != null);
                    return answer;
                };
                ((QuestProviderImpl)quests).OnAwardedQuestsReceived(getActiveQuests());
                Assert.Equal(new[] { "WinAPvEMatch", "WinThreePvEMatches" }, quests.GetActiveQuests());

                // The opponent concedes: the local player wins the match.
                var match = new PveMatch(3, false);
                match.StartGame();
                match.Process(new Play { Type = PlayType.Concede, PlayerId = match.Model.OpponentPlayerId });
                Assert.True(match.Rules.IsGameOver());

                // The match's history is replayed for the quests, as GameWonSignal's commands
                // do, with the history processors bound as HistoryProcessorBinder binds them.
                IInjectionBinder binder = client.Binder;
                binder.Bind<History>().ToValue(match.Get<History>());
                binder.Bind<InstanceManager>().ToValue(match.Get<InstanceManager>());
                binder.Bind<EntityModel>().ToValue(match.Get<EntityModel>());
                binder.Bind<GameModel>().ToValue(match.Model);
                binder.Bind<MatchType>().ToSingleton();
                HistoryProcessorBinder.AddBindings(binder);
                client.Get<GameEventRecordProcessorFactoryMap>().MapFactories();
                var replay = new ProcessHistoryForQuestsCommand();
                binder.injector.Inject(replay);
                replay.Execute();
                loop.RunUntil(() => !replay.retain);

                var utils = client.Get<QuestUtils>();
                Assert.Equal(QuestProgression.ProgressionState.PendingTurnIn, utils.GetUpdatedProgressionState("WinAPvEMatch"));

                // The progress is synced: the server holds the wins each quest counted.
                var progressSync = new RecordingSyncRequest { LevelRequired = SyncLevelRequired.AlwaysTry };
                client.Get<SyncQuestProgressSignal>().Dispatch(progressSync);
                loop.RunUntil(() => progressSync.Success.HasValue);
                Assert.True(progressSync.Success);
                var local = client.Get<QuestProgressProvider>();
                Assert.All(getActiveQuests().Quests, quest => Assert.Equal(
                    local.GetQuestProgression(quest.Id, client.Get<QuestProgressHolder>().GetProgress()).EventProgressions.ConvertAll(e => e.Progress), quest.Progress));

                // The claim: the server grants the gems, the next inventory sync brings them.
                quests.RedeemQuest("WinAPvEMatch");
                loop.RunUntil(() => !quests.GetActiveQuests().Contains("WinAPvEMatch"));
                var sync = new RecordingSyncRequest { LevelRequired = SyncLevelRequired.AlwaysTry };
                client.Get<SyncPlayerInventorySignal>().Dispatch(sync);
                loop.RunUntil(() => sync.Success.HasValue);
                Assert.Equal(25, client.Inventory.GemsEarned);
                Assert.Equal(1, client.Get<UserService>().GetTagValue(UserTag.TotalQuestCompletions));

                // The refresh: the server sets the quest aside and offers the next one.
                Assert.True(quests.CanRefresh("WinThreePvEMatches"));
                quests.RefreshQuest("WinThreePvEMatches");
                loop.RunUntil(() => quests.GetActiveQuests().Contains("WinFivePvEMatches"));
                Assert.Equal(new[] { "WinFivePvEMatches" }, quests.GetActiveQuests());
            }
        }

        [Fact]
        public void A_progress_sync_completes_on_a_device_that_never_received_the_quests_another_device_progressed()
        {
            using (var server = new GameServerProcess(2000, "--quests", ShippedQuests()))
            {
                var loop = new FrameLoop();
                System.Func<MetaTestClient, bool?> syncProgress = device =>
                {
                    var request = new RecordingSyncRequest { LevelRequired = SyncLevelRequired.AlwaysTry };
                    device.Get<SyncQuestProgressSignal>().Dispatch(request);
                    loop.RunUntil(() => request.Success.HasValue);
                    return request.Success;
                };
                // The player's other device receives the quests, progresses one and syncs it.
                var other = new MetaTestClient(loop, server.BaseUrl);
                BindQuests(other, loop, server);
                other.Commands.Bind<SyncQuestProgressSignal>().To<SyncQuestProgressCommand>();
                AwardedQuests awarded = null;
                other.Get<QuestWebRedeemer>().GetActiveQuests(new GetActiveQuestsData { maxQuests = 2 }, q => awarded = q, e => { });
                loop.RunUntil(() => awarded != null);
                ((QuestProviderImpl)other.Get<QuestProvider>()).OnAwardedQuestsReceived(awarded);
                other.Get<QuestProgressProvider>().RecordPlayerProgress("WinAPvEMatch", "WinPvE", 1);
                Assert.True(syncProgress(other));

                // This device has no quests yet: its sync's answer holds the progressed quest.
                var client = new MetaTestClient(loop, server.BaseUrl);
                BindQuests(client, loop, server);
                client.Commands.Bind<SyncQuestProgressSignal>().To<SyncQuestProgressCommand>();
                Assert.True(syncProgress(client));
            }
        }

        [Fact]
        public void Cloned_awarded_quests_keep_each_quests_progress()
        {
            var awarded = new AwardedQuests();
            awarded.Quests.Add(new IndividualQuest { Id = "WinThreePvEMatches", Progress = new List<int> { 2 } });
            Assert.Equal(new[] { 2 }, awarded.Clone().Quests[0].Progress);
        }

        [Fact]
        public void A_played_game_completes_the_shipped_feature_unlock_quest_and_its_claim_unlocks_the_first_plant_hero_choice()
        {
            using (var server = new GameServerProcess())
            {
                var loop = new FrameLoop();
                var client = new MetaTestClient(loop, server.BaseUrl);
                BindQuests(client, loop, server);
                // Past the tutorial: the plant HQ is unlocked, so the quests load.
                client.Get<UserService>().Tag(UserTag.HasSeenPlantHqUnlock, 1);
                var unlocks = client.Get<FeatureUnlockUtils>();
                var quests = client.Get<QuestProvider>();
                bool answered = false;
                client.Get<QuestAvailabilityUpdatedSignal>().AddListener(() => answered = true);
                quests.LoadAvailableQuestsAndSync(new RecordingSyncRequest { LevelRequired = SyncLevelRequired.AlwaysTry });
                loop.RunUntil(() => answered);
                Assert.Equal(new[] { "F_UnlockPlantHero2" }, quests.GetActiveQuests());
                Assert.False(unlocks.ShouldShowFirstPlantUnlockChoice());

                // A game ends: the game-over commands progress the feature unlock quests.
                client.Binder.Bind<ProgressFeatureUnlockQuestsCommand>();
                client.Get<ProgressFeatureUnlockQuestsCommand>().Execute();
                Assert.Equal(QuestProgression.ProgressionState.PendingTurnIn, client.Get<QuestUtils>().GetUpdatedProgressionState("F_UnlockPlantHero2"));

                quests.RedeemQuest("F_UnlockPlantHero2");
                loop.RunUntil(unlocks.ShouldShowFirstPlantUnlockChoice);
                Assert.Equal(new[] { "F_UnlockZombieHero2" }, quests.GetActiveQuests());

                // The choice the game-over flow then offers: two heroes the shipped data knows.
                client.Binder.Bind<HeroRewardChoiceConfigBuilder>().To<InventoryBasedHeroRewardChoiceConfigBuilder>();
                var heroIds = client.Get<HeroRewardChoiceConfigBuilder>().Build(HeroRewardChoice.Plants1).HeroIds;
                Assert.Equal(new[] { "Sunflower", "Spudow" }, heroIds);
                Assert.All(heroIds, id => Assert.Equal(FactionType.Plants, client.Get<HeroDataService>().GetHero(id).Faction));
            }
        }
    }
}
