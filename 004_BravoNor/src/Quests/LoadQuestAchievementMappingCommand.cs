/*
 * Loads the quest-to-achievement mapping asset from its resource path and hands it to
 * QuestAchievementMonitor, which replaces its lookup with the asset's entries.
 */
using BravoNor.Application;
using strange.extensions.command.api;
using strange.extensions.command.impl;

namespace BravoNor.Quests {

    public class LoadQuestAchievementMappingCommand : HeroesCommand {

        [Inject]
        public ResourceLoader ResourceLoader { private get; set; }
        
        [Inject]
        public QuestAchievementMonitor QuestAchievementMonitor { private get; set; }

        public override void Execute() {
            var asset = ResourceLoader.LoadResource<QuestAchievementMappingList>("Assets/config/QuestAchievementMappingList");
            QuestAchievementMonitor.SetQuestAchievementMapping(asset);
        }
    }
}
