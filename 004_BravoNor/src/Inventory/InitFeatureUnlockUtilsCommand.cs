/*
 * When this timed command executes, it reads the feature-unlock quest progression stored under the
 * key "LocalFeatureUnlockQuestProgression" from the JSON data service. It then passes that
 * progression to FeatureUnlockUtils to configure it.
 */
using BravoNor.Application;
using BravoNor.Game;
using BravoNor.Inventory;
using BravoNor.Quests;
using strange.extensions.command.api;
using strange.extensions.command.impl;

namespace BravoNor.Inventory {

    public class InitFeatureUnlockUtilsCommand : TimedCommand {

        [Inject]
        public JsonFeatureUnlockQuestDataService JsonFeatureUnlockQuestDataService { private get; set; }
        
        [Inject]
        public FeatureUnlockUtils FeatureUnlockQuestUtils { private get; set; }
        
        protected override void OnExecute() {
            FeatureUnlockQuestProgression progression = JsonFeatureUnlockQuestDataService.GetData("LocalFeatureUnlockQuestProgression");
            FeatureUnlockQuestUtils.ConfigureFeatureUnlockProgression(progression);
        }
    }
}
