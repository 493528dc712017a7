/*
 * Debug command that dispatches the quest reset signal and then sets linear quest progress to the
 * injected Progress value. Finally it reloads available quests with a sync level of AlwaysTry, so
 * the new progress is reflected in the loaded quests.
 */
using BravoNor.Application;
using BravoNor.Engine.Utilities;

namespace BravoNor.Quests
{
    public class DebugSetQuestLinearProgressionCommand : HeroesCommand
    {
        [Inject]
        public int Progress { private get; set; }

        [Inject]
        public DebugResetQuestsSignal DebugResetQuestsSignal { private get; set; }
        
        [Inject]
        public QuestUtils QuestUtils { private get; set; }
        
        [Inject]
        public QuestProvider QuestProvider { private get; set; }

        public override void Execute()
        {
            DebugResetQuestsSignal.Dispatch();
            QuestUtils.UnsafeSetLinearQuestProgress(Progress);
            
            QuestProvider.LoadAvailableQuestsAndSync(new QuestProviderImpl.IsolatedSyncRequest
            {
                LevelRequired = SyncLevelRequired.AlwaysTry
            });
        }
    }
}
