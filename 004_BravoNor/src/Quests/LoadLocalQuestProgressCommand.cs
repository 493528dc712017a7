/*
 * Loads the stored quest progress and the stored progress delta through their persisters'
 * LoadOrCreate. It installs each into its shared holder, so later commands read them from memory.
 */
using BravoNor.Application;
using BravoNor.Engine.Data;

namespace BravoNor.Quests
{
    public class LoadLocalQuestProgressCommand : HeroesCommand
    {
        [Inject]
        public QuestProgressHolder QuestProgressHolder { private get; set; }

        [Inject]
        public LocalQuestProgressPersister LocalQuestProgressPersister { private get; set; }

        [Inject]
        public QuestProgressDeltaHolder QuestProgressDeltaHolder { private get; set; }

        [Inject]
        public LocalQuestProgressDeltaPersister LocalQuestProgressDeltaPersister { private get; set; }

        public override void Execute()
        {
            QuestProgress progress = LocalQuestProgressPersister.LoadOrCreate();
            QuestProgressHolder.SetProgress(progress);

            // The delta loaded here is what SyncQuestProgressCommand later turns into a snapshot
            // and sends.
            QuestProgress deltaProgress = LocalQuestProgressDeltaPersister.LoadOrCreate();
            QuestProgressDeltaHolder.SetProgress(deltaProgress);
        }
    }
}
