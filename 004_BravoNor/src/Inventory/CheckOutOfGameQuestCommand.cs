/*
 * Generic command that advances out-of-game quest events of type T. If the player has no identity
 * it does nothing. Otherwise it walks every active quest that can progress. For each event of type
 * T that passes AdditonalClauses, it dispatches progress of GetQuestIncrement(), a completion
 * check for the quest and a turn-in of pending quests. Subclasses pick T and override the two
 * hooks to filter events and set the increment.
 */
using BravoNor.Application;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Identity;
using BravoNor.Quests;

namespace BravoNor.Inventory
{
    public class CheckOutOfGameQuestCommand<T> : HeroesCommand where T : QuestEventConfig
    {
        [Inject]
        public QuestDataService QuestDataService { private get; set; }

        [Inject]
        public IdentityProvider IdentityProvider { private get; set; }

        [Inject]
        public CheckQuestCompletionSignal CheckQuestCompletionSignal { private get; set; }

        [Inject]
        public QuestUtils QuestUtils { private get; set; }

        [Inject]
        public QuestProvider QuestProvider { private get; set; }

        [Inject]
        public RecordQuestProgressSignal RecordQuestProgressSignal { private get; set; }

        [Inject]
        public TurnInPendingQuestsSignal TurnInPendingQuestsSignal { private get; set; }

        public override void Execute()
        {
            if (!IdentityProvider.HasIdentity())
            {
                return;
            }

            System.Collections.Generic.List<string> activeQuests = QuestProvider.GetActiveQuests();
            foreach (string questId in activeQuests)
            {
                QuestConfig quest = QuestDataService.GetQuest(questId);

                // The check runs before the quest's events are scanned, so a quest that cannot
                // progress is skipped as a whole.
                if (!QuestUtils.CanProgress(questId))
                {
                    continue;
                }

                foreach (QuestEventConfig questEvent in quest.QuestEvents)
                {
                    // The as test skips events of other config types. Only events of type T reach
                    // AdditonalClauses.
                    T questEventInQuestion = questEvent as T;
                    if (null != questEventInQuestion)
                    {
                        if(AdditonalClauses(questEvent))
                        {
                            // The three dispatches run once per matching event. A quest with two
                            // matching events therefore gets two increments, two completion checks
                            // and two turn-in requests.
                            RecordQuestProgressSignal.Dispatch(questEvent, GetQuestIncrement());
                            CheckQuestCompletionSignal.Dispatch(questEvent.QuestId, false);
                            TurnInPendingQuestsSignal.Dispatch();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The default accepts every event of type T.
        /// </summary>
        protected virtual bool AdditonalClauses(QuestEventConfig questEvent)
        {
            return true;
        }

        /// <summary>
        /// The default advances each matching event by 1.
        /// </summary>
        protected virtual int GetQuestIncrement()
        {
            return 1;
        }
    }
}
