/*
 * Records one step of progress on every feature-unlock event of each active quest that can still
 * progress. For each such event, the user is tagged with a FeatureUnlockProgress dynamic tag and
 * RecordQuestProgressSignal is dispatched with an amount of 1. Other event types are ignored. User
 * data is saved once per quest, and only if that quest had at least one feature-unlock event.
 */
using BravoNor.Application;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Engine.Data;
using BravoNor.Identity;
using BravoNor.Quests;
using strange.extensions.command.api;
using strange.extensions.command.impl;

namespace BravoNor.Inventory {
    public class ProgressFeatureUnlockQuestsCommand : HeroesCommand {

        [Inject]
        public QuestDataService QuestDataService { private get; set; }
        
        [Inject]
        public QuestUtils QuestUtils { private get; set; }
        
        [Inject]
        public QuestProvider QuestProvider { private get; set; }

        [Inject]
        public RecordQuestProgressSignal RecordQuestProgressSignal { private get; set; }
        
        [Inject]
        public UserService UserService { private get; set; }

        public override void Execute() {
            var activeQuests = QuestProvider.GetActiveQuests();
            foreach (var activeQuestId in activeQuests) {
                // Quests that can no longer progress are skipped entirely, so they get neither
                // tags nor a save.
                if (!QuestUtils.CanProgress(activeQuestId)) {
                    continue;
                }
                
                RecordQuestProgress(activeQuestId);
            }
        }

        private void RecordQuestProgress(string activeQuestId) {
            bool anyFeatureUnlockQuests = false;
            QuestConfig quest = QuestDataService.GetQuest(activeQuestId);
            foreach (QuestEventConfig questEvent in quest.QuestEvents) {
                // The as cast yields null for every other event type, and those events are
                // skipped.
                FeatureUnlockQuestEventConfig featureUnlockQuestEventConfig = questEvent as FeatureUnlockQuestEventConfig;
                if (featureUnlockQuestEventConfig != null) {
                    // The tag is keyed by the event's own QuestId with a value of 1.
                    UserService.Tag(DynamicTagType.FeatureUnlockProgress, questEvent.QuestId, 1);
                    anyFeatureUnlockQuests = true;
                    
                    RecordQuestProgressSignal.Dispatch(questEvent, 1);
                }
            }

            // Saving once after the loop, rather than per event, means a quest with three
            // feature-unlock events still causes a single save.
            if (anyFeatureUnlockQuests) {
                UserService.Save();
            }
        }
    }
}
