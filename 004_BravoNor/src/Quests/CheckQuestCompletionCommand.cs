/*
 * Re-evaluates one quest's progression state and acts on it. On PendingTurnIn it logs completion
 * and dispatches QuestCompletedSignal unless the quest is a feature-unlock quest. It also shows
 * quest popups when the quest starts the toast queue. On InProgress it stores that state and
 * dispatches QuestProgressedSignal. Any other state does nothing.
 */
using BravoNor.Application;
using BravoNor.Engine;
using static BravoNor.Engine.Data.QuestProgression;

namespace BravoNor.Quests
{
    public class CheckQuestCompletionCommand : HeroesCommand
    {
        [Inject]
        public string QuestId { private get; set; }

        [Inject]
        public bool TapToComplete { private get; set; }

        [Inject]
        public QuestCompletedSignal QuestCompletedSignal { private get; set; }

        [Inject]
        public QuestProgressedSignal QuestProgressedSignal { private get; set; }

        [Inject]
        public QuestUtils QuestUtils { private get; set; }

        [Inject]
        public QuestProgressProvider QuestProgressProvider { private get; set; }

        [Inject]
        public ShowQuestPopupsSignal ShowQuestPopupsSignal { private get; set; }

        [Inject]
        public ChannelLogger Logger { private get; set; }

        public override void Execute()
        {
            ProgressionState progressionState = QuestUtils.GetUpdatedProgressionState(QuestId);
            if (progressionState == ProgressionState.PendingTurnIn)
            {
                Logger.LogVerbose("QUESTS", $"Quest '{QuestId}' completed");
                // Feature-unlock quests still reach the toast-queue check below. Only the
                // completed signal is skipped for them.
                if (!QuestUtils.IsFeatureUnlockQuest(QuestId))
                {
                    Logger.LogVerbose("QUESTS", $"Dispatching QuestCompletedSignal");
                    // TapToComplete is forwarded unchanged from whoever dispatched the check.
                    QuestCompletedSignal.Dispatch(QuestId, TapToComplete);
                }
                if (QuestUtils.DoesQuestCompletionStartQuestToastQueue(QuestId))
                {
                    Logger.LogVerbose("QUESTS", $"Dispatching ShowQuestPopupsSignal");
                    ShowQuestPopupsSignal.Dispatch();
                }
            }
            else if(progressionState == ProgressionState.InProgress)
            {
                // Only this branch writes the state back. The PendingTurnIn branch does not store
                // it here.
                QuestProgressProvider.SetQuestProgressionState(QuestId, ProgressionState.InProgress);
                QuestProgressedSignal.Dispatch(QuestId, false);
            }
        }
    }
}
