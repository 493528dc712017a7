using System.IO;
using System.Linq;
using BravoNor.AutomationServer;
using BravoNor.Common;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Engine.Data;
using BravoNor.Engine.Utilities;
using BravoNor.HeadQuarters;
using BravoNor.Identity;
using BravoNor.Inventory;
using BravoNor.Quests;
using BravoNor.SplashScreen;
using BravoNor.Tests.Collection;
using BravoNor.Utilities;
using UnityEngine;
using Xunit;

namespace BravoNor.Tests.Screens
{
    /// <summary>
    /// The quest screen as a player meets it: the plant headquarters unlock comic opens quests,
    /// the quest screen shows the served quest, a win progresses it and the claim grants its gems.
    /// </summary>
    [Collection(AppStartFirst.Collection)]
    public class QuestScreenTests
    {
        static QuestScreenView ShowQuestScreen(RunningApp app)
        {
            app.Get<ShowQuestScreenSignal>().Dispatch();
            QuestScreenView screen = null;
            // Its mediator fills the panels once the view has joined the context.
            Assert.True(RunningApp.RunFramesUntil(() => (screen = app.Find<QuestScreenView>()) != null && screen.GetComponent<QuestScreenViewMediator>() != null), "the quest screen is shown");
            return screen;
        }

        [Fact]
        public void A_quest_is_shown_progressed_and_claimed_from_the_quest_screen()
        {
            string questsFile = Path.GetTempFileName();
            File.WriteAllText(questsFile, "{\"Quests\": [{\"Id\": \"WinAPvEMatch\", \"Rewards\": {\"gems\": 25}}]}");
            try
            {
                using (var app = new RunningApp(AppStartStage.InitScreenHidden, "--quests", questsFile))
                {
                    Assert.True(RunningApp.RunFramesUntil(() => app.Find<PrologueNarrativeView>() != null), "the prologue is shown");
                    var quests = app.Get<QuestProvider>();
                    Assert.Empty(quests.GetActiveQuests());

                    // The plant headquarters unlock comic opens quests; the next sync brings them.
                    app.Get<ShowPlantNarrativeMomentSignal>().Dispatch();
                    Assert.True(RunningApp.RunFramesUntil(() => app.Find<PlantHeadquartersNarrativeScreenView>() != null), "the unlock comic is shown");
                    Assert.True(app.Get<FeatureUnlockUtils>().IsPlantHqUnlocked());
                    var coordinator = app.Get<ISyncCoordinator>();
                    coordinator.RequestSyncLevel(SyncDataType.Quests, SyncLevelRequired.AlwaysTry);
                    coordinator.SyncData();
                    Assert.True(RunningApp.RunFramesUntil(() => quests.GetActiveQuests().Contains("WinAPvEMatch")), "the served quest is active");
                    QuestPopupView popup = null;
                    // The shipped feature-unlock quest is new too: its popup plays first.
                    Assert.True(RunningApp.RunFramesUntil(() => (popup = app.Find<QuestPopupView>()) != null && popup.Panel.RewardText.text == "25"), "the served quest's popup plays");
                    Assert.True(RunningApp.RunFramesUntil(() => popup == null), "the new quest popup completes");

                    // The new quest swipes in on the quest screen.
                    QuestScreenView screen = ShowQuestScreen(app);
                    QuestPanelView panel = screen.IncomingPanels.First(p => p.RewardText.text == "25");
                    Assert.Equal("0 / 1", panel.ProgressText.text);
                    Assert.False(string.IsNullOrEmpty(panel.TitleText.text));

                    // A won match progresses it to its goal, as the match's history does.
                    QuestConfig quest = app.Get<QuestDataService>().GetQuest("WinAPvEMatch");
                    app.Get<RecordQuestProgressSignal>().Dispatch(quest.QuestEvents[0], 1);
                    app.Get<CheckQuestCompletionSignal>().Dispatch("WinAPvEMatch", false);
                    Assert.Equal(QuestProgression.ProgressionState.PendingTurnIn, app.Get<QuestUtils>().GetUpdatedProgressionState("WinAPvEMatch"));

                    // Back, and the quest screen again: the quest waits to be turned in.
                    RunningApp.Tap(screen.transform.Find("BackButton").gameObject);
                    Assert.True(RunningApp.RunFramesUntil(() => screen == null), "the quest screen is closed");
                    screen = ShowQuestScreen(app);
                    panel = screen.ActivePanels.First(p => p.RewardText.text == "25");
                    Assert.Equal("1 / 1", panel.ProgressText.text);
                    Assert.Equal(app.Get<LocalizationMapper>().TranslateString("QUEST_TURN_IN"), panel.DescriptionText.text);
                    Assert.False(panel.RefreshButton.activeSelf);

                    // The claim, as after a match: the empty overlay, the turn-in, then the completion
                    // popup, whose end counts the gems up; the next inventory sync brings them.
                    int gemsCounted = 0;
                    app.Get<AnimateGemIncreaseSignal>().AddListener(gems => gemsCounted = gems);
                    app.Get<DoGameOverQuestFlowSignal>().Dispatch();
                    Assert.True(RunningApp.RunFramesUntil(() => !quests.GetActiveQuests().Contains("WinAPvEMatch")), "the quest is turned in");
                    Assert.Equal("EmptyOverlay", app.Get<ScreenLoader>().GetTopScreen().Name);
                    Assert.True(RunningApp.RunFramesUntil(() => gemsCounted == 25), "the completion popup counts the reward");
                    Assert.True(app.Sync<SyncPlayerInventorySignal>(SyncLevelRequired.AlwaysTry).HasValue);
                    Assert.Equal(25, app.Get<PlayerInventoryHolder>().GetLocalPlayerInventory().GemsEarned);
                }
            }
            finally
            {
                File.Delete(questsFile);
            }
        }

        /// <summary>
        /// The automation server's AddGemQuest cheat: the quests server makes the served quest named one of the
        /// player's quests, and the quest screen shows it.
        /// </summary>
        [Fact]
        public void The_AddGemQuest_cheat_shows_the_served_quest_on_the_quest_screen()
        {
            using (var app = new RunningApp(AppStartStage.InitScreenHidden, "--quests", Path.Combine(RunningApp.RepositoryRoot(), "stubs", "GameServer", "Content", "Quests.json")))
            {
                var cheat = (AutomationCheatRequest)new AutomationRequestParser().Parse("{\"Cheat\": {\"Type\": \"Cheat\", \"Command\": \"AddGemQuest\", \"Parameter\": \"WinFivePvEMatches\"}}");
                new AutomationCheatRequestHandler(app.Binder).StartCheat(cheat, new AutomationServerController { InjectionBinder = app.Binder });
                Assert.True(RunningApp.RunFramesUntil(() => app.Get<QuestProvider>().GetActiveQuests().Contains("WinFivePvEMatches")), "the cheat's quest is active");
                Assert.Equal("100", ShowQuestScreen(app).IncomingPanels[0].RewardText.text);
            }
        }
    }
}
