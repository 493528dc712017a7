/*
 * Requests a completion check for every active quest. It dispatches CheckQuestCompletionSignal
 * with true as the second argument, whereas the out-of-game progress command passes false.
 */
using System.Collections.Generic;
using BravoNor.Application;

namespace BravoNor.Quests
{
    public class CheckAllActiveQuestCompletionCommand : HeroesCommand
    {
        [Inject]
        public CheckQuestCompletionSignal CheckQuestCompletionSignal { private get; set; }

        [Inject]
        public QuestProvider QuestProvider { private get; set; }

        public override void Execute()
        {
            List<string> activeQuests = QuestProvider.GetActiveQuests();
            foreach (string activeQuestId in activeQuests)
            {
                CheckQuestCompletionSignal.Dispatch(activeQuestId, true);
            }
        }
    }
}
