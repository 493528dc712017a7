/*
 * Forces a quest to completion. It records each of the quest's events at its goal, sets the quest
 * to PendingTurnIn, dispatches QuestCompletedSignal with false and requests a turn-in of pending
 * quests. It does not check whether the quest is active or can still progress.
 */
using BravoNor.Application;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using static BravoNor.Engine.Data.QuestProgression;

namespace BravoNor.Quests
{
    public class CheatCompleteQuestCommand : HeroesCommand
    {
        [Inject]
        public string QuestId { private get; set; }

        [Inject]
        public QuestDataService QuestDataService { private get; set; }

        [Inject]
        public QuestProgressProvider QuestProgressProvider { private get; set; }

        [Inject]
        public QuestCompletedSignal QuestCompletedSignal { private get; set; }

        [Inject]
        public TurnInPendingQuestsSignal TurnInPendingQuestsSignal { private get; set; }

        public override void Execute()
        {
            QuestConfig quest = QuestDataService.GetQuest(QuestId);
            foreach (QuestEventConfig questData in quest.QuestEvents)
            {
                QuestProgressProvider.RecordPlayerProgress(QuestId, questData.EventId, questData.GetGoal());
            }
            QuestProgressProvider.SetQuestProgressionState(QuestId, ProgressionState.PendingTurnIn);
            QuestCompletedSignal.Dispatch(QuestId, false);
            TurnInPendingQuestsSignal.Dispatch();
        }
    }
}
