/*
 * Stores one QuestProgress that can be read, replaced or cleared.
 */
using BravoNor.Engine.Data;

namespace BravoNor.Quests
{
    public interface QuestProgressHolder
    {
        QuestProgress GetProgress();
        void SetProgress(QuestProgress progress);
        void ClearProgress();
    }    
}
