/*
 * A progress holder that can also report whether its progress needs syncing.
 */
namespace BravoNor.Quests
{
    public interface QuestProgressDeltaHolder : QuestProgressHolder
    {
        bool NeedsSync();
    }
}
