/*
 * Records one quest event's progress from the injected QuestEventConfig and int amount. It then
 * recomputes the quest's progression state, stores it and persists progress. If this call moves
 * the quest into PendingTurnIn, the user's LastQuestCompleted date is set to the current UTC time
 * and saved.
 */
using BravoNor.Application;
using BravoNor.Core.Data;
using BravoNor.Engine.Data;
using static BravoNor.Engine.Data.QuestProgression;
using BravoNor.Identity;
using BravoNor.Utilities;

namespace BravoNor.Quests
{
    public class RecordQuestProgressCommand : HeroesCommand
    {
        [Inject]
        public QuestEventConfig QuestEventConfig { private get; set; }

        /// <summary>
        /// Amount of progress to record, received as an injected int.
        /// </summary>
        [Inject]
        public int Progress { private get; set; }

        [Inject]
        public QuestProgressProvider QuestProgressProvider { private get; set; }

        [Inject]
        public QuestUtils QuestUtils { private get; set; }

        [Inject]
        public UserService UserService { private get; set; }

        [Inject]
        public DateTimeFactory DateTimeFactory { private get; set; }

        public override void Execute()
        {
            // The old state must be read before recording, because RecordProgressAndUpdateState
            // overwrites it.
            ProgressionState oldState = QuestProgressProvider.GetPlayerQuestProgressionState(QuestEventConfig.QuestId);
            ProgressionState newState = RecordProgressAndUpdateState();

            // Only a transition counts. A quest already in PendingTurnIn that gets more progress
            // does not update the date again.
            if (oldState != ProgressionState.PendingTurnIn && newState == ProgressionState.PendingTurnIn)
            {
                UpdateLastQuestCompletedDate();
            }
        }

        private ProgressionState RecordProgressAndUpdateState()
        {
            QuestProgressProvider.RecordPlayerProgress(QuestEventConfig.QuestId, QuestEventConfig.EventId, Progress);
            ProgressionState updatedState = QuestUtils.GetUpdatedProgressionState(QuestEventConfig.QuestId);
            // Any state other than PendingTurnIn is stored as InProgress. Recording progress therefore
            // always moves a quest out of its not-started state.
            if(updatedState != ProgressionState.PendingTurnIn)
            {
                updatedState = ProgressionState.InProgress;
            }

            QuestProgressProvider.SetQuestProgressionState(QuestEventConfig.QuestId, updatedState);
            QuestProgressProvider.PersistPlayerProgress();
            return updatedState;
        }

        private void UpdateLastQuestCompletedDate()
        {
            UserService.SetDate(NamedDates.LastQuestCompleted, DateTimeFactory.UtcNow());
            UserService.Save();
        }
    }
}
