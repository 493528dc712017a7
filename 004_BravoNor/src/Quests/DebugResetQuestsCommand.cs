/*
 * Debug command that erases all stored quest progress and then reloads available quests with a
 * sync level of AlwaysTry. Clearing comes first so the reload finds no earlier progress.
 */
using BravoNor.Application;
using BravoNor.Engine.Utilities;

namespace BravoNor.Quests
{
    public class DebugResetQuestsCommand : HeroesCommand
    {
        [Inject]
        public QuestProvider QuestProvider { private get; set; }

        [Inject]
        public QuestProgressProvider QuestProgressProvider { private get; set; }

        public override void Execute()
        {
            QuestProgressProvider.UnsafeClearAllProgress();

            QuestProvider.LoadAvailableQuestsAndSync(new QuestProviderImpl.IsolatedSyncRequest
            {
                LevelRequired = SyncLevelRequired.AlwaysTry
            });
        }
    }
}
