using System.Collections.Generic;
using System.Linq;
using BravoNor.CardInspection;
using BravoNor.Engine.Data;
using BravoNor.HeroReward;
using BravoNor.Inventory;
using BravoNor.SplashScreen;
using BravoNor.Tests.Collection;
using Xunit;

namespace BravoNor.Tests.Screens
{
    /// <summary>
    /// The hero reward choice as the game-over flow unlocks it: the screen with a panel for each of
    /// the two heroes offered; choosing one adds it to the player's heroes and shows its narrative.
    /// </summary>
    [Collection(AppStartFirst.Collection)]
    public class HeroRewardScreenTests
    {
        [Fact]
        public void The_hero_reward_choice_adds_the_chosen_hero()
        {
            using (var app = new RunningApp(AppStartStage.InitScreenHidden))
            {
                Assert.True(RunningApp.RunFramesUntil(() => app.Find<PrologueNarrativeView>() != null), "the prologue is shown");
                PlayerInventory inventory = app.Get<PlayerInventoryHolder>().GetLocalPlayerInventory();
                // The first zombie hero choice, as the game-over flow builds it.
                var config = app.Get<HeroRewardChoiceConfigBuilder>().Build(HeroRewardChoice.Zombies1);
                List<string> offered = config.HeroIds;
                Assert.False(inventory.Heroes.ContainsKey(offered[1]));

                app.Get<HeroRewardChoiceUnlockedSignal>().Dispatch(config, "PrologueNarrative");
                HeroRewardChoiceView screen = null;
                Assert.True(RunningApp.RunFramesUntil(() => (screen = app.Find<HeroRewardChoiceView>()) != null
                    && screen.RewardOption2.RewardAttachPoint.GetComponentInChildren<HeroInspectionPanelView>() != null), "the choice shows both heroes");
                Assert.Equal(offered[0], screen.RewardOption1.RewardAttachPoint.GetComponentInChildren<HeroInspectionPanelView>().InspectedHeroId);
                Assert.Equal(offered[1], screen.RewardOption2.RewardAttachPoint.GetComponentInChildren<HeroInspectionPanelView>().InspectedHeroId);

                RunningApp.Tap(screen.RewardOption2.transform.Find("Choose").gameObject);
                Assert.True(inventory.Heroes.ContainsKey(offered[1]));
                // Its starter cards collected, the chosen hero's introduction comic follows.
                Assert.True(RunningApp.RunFramesUntil(() => app.Find<HeroSelectedNarrativeScreenView>()?.name == offered[1] + "(Clone)"), "the hero's narrative is shown");
            }
        }
    }
}
