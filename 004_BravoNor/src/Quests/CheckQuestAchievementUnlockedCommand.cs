/*
 * Unlocks the achievement tied to a quest, if there is one. It returns early when the
 * "Achievements" feature toggle is off. Otherwise it asks QuestAchievementMonitor for the quest's
 * achievement and unlocks it through AchievementManager when one exists. Each outcome is logged on
 * the QUESTS channel.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.Utilities;

namespace BravoNor.Quests
{
    public class CheckQuestAchievementUnlockedCommand : HeroesCommand
    {
        [Inject]
        public string QuestId { private get; set; }

        [Inject]
        public QuestAchievementMonitor QuestAchievementMonitor { private get; set; }

        [Inject]
        public AchievementManager AchievementManager { private get; set; }

        [Inject]
        public FeatureTogglesInterface Toggles { private get; set; }

        [Inject]
        public ChannelLogger Logger { private get; set; }

        public override void Execute()
        {
            Logger.LogVerbose("QUESTS", $"Checking for achievement for quest '{QuestId}'");
            if (!Toggles.IsEnabled("Achievements"))
            {
                Logger.LogVerbose("QUESTS", "Skipping due to achievement toggle being disabled");
                return;
            }

            // A null result takes the "no achievement" branch. The nullable is unwrapped only
            // inside the non-null branch.
            Achievement? nullableAchievement = QuestAchievementMonitor.GetAchievementForQuest(QuestId);
            if (nullableAchievement != null)
            {
                Logger.LogVerbose("QUESTS", $"Unlocking achievement '{nullableAchievement.Value}'");
                AchievementManager.Unlock((Achievement) nullableAchievement);
            }
            else
            {
                Logger.LogVerbose("QUESTS", $"No achievement associated with '{QuestId}'");
            }
        }
    }
}
