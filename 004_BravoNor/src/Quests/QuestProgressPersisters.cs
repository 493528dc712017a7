/*
 * Three persisters for the same QuestProgress type that differ only in file name. This keeps the
 * full record, the delta record and the sync-in-progress record apart under the shared base
 * persister.
 */
namespace BravoNor.Quests
{
    using BravoNor.Engine.Data;
    using BravoNor.Identity;

    public class LocalQuestProgressPersister : AbstractIdentityBasedPersister<QuestProgress>
    {
        protected override string GetFileName()
        {
            return "QuestProgress";
        }
    }

    public class LocalQuestProgressDeltaPersister : AbstractIdentityBasedPersister<QuestProgress>
    {
        protected override string GetFileName()
        {
            return "QuestProgressDelta";
        }
    }

    public class LocalQuestProgressSyncPersister : AbstractIdentityBasedPersister<QuestProgress>
    {
        protected override string GetFileName()
        {
            return "QuestProgressSyncInProgress";
        }
    }
}
