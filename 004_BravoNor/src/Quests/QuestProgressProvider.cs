/*
 * Reads and writes the player's quest progress by quest id: the progression state, progress per
 * event, and whether the rewards were displayed. New progressions are created from client quest
 * data. PersistPlayerProgress is a call separate from recording and state changes.
 */
using BravoNor.Engine.Data;
using System.Collections.Generic;

namespace BravoNor.Quests
{
    public interface QuestProgressProvider
    {
        QuestProgress GetAllPlayerProgress();
        QuestProgression GetQuestProgression(string questId, QuestProgress playerProgress);
        List<QuestEventProgression> GetPlayerQuestProgress(string questId);
        QuestProgression.ProgressionState GetPlayerQuestProgressionState(string questId);
        void SetQuestProgressionState(string questId, QuestProgression.ProgressionState progressState);
        void CreateQuestProgression(ClientQuestData questData);
        void RecordPlayerProgress(string questId, string eventId, int progress);
        void MarkRewardsDisplayed(string questId);
        bool HasBeenDisplayed(string questId);
        void PersistPlayerProgress();
        /// <summary>
        /// Clears progress for every quest at once, unlike ClearProgress, which takes a single
        /// quest id.
        /// </summary>
        void UnsafeClearAllProgress();
        void ClearProgress(string questId);
        void ResetLocalFeatureUnlockProgress(string questId);
    }
}
