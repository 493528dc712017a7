/*
 * Answers, from a configured feature-unlock progression, which unlock quests are available or
 * still locked and what to show for each: games played, a toast message and image, and a funnel
 * number. It also records unlocks and reports whether the headquarters, mulligan and unlock-choice
 * screens apply.
 */
using System.Collections.Generic;

namespace BravoNor.Quests
{
    public interface FeatureUnlockUtils
    {
        void ConfigureFeatureUnlockProgression(FeatureUnlockQuestProgression featureUnlockProgression);
        int GetGamesPlayedToShowForQuest(string questId);
        List<string> GetFeatureUnlockAvailableQuests();
        List<string> GetAllNotUnlockedFeatureUnlockQuests();
        /// <summary>
        /// Returns both values through out parameters, so every implementation must assign both
        /// before it returns.
        /// </summary>
        void GetToastMessageAndImage(string questId, out string toastMessage, out string toastImageName);
        int GetQuestFunnelNumber(string questId);
        void RecordFeatureUnlocked(string questId);
        bool IsPlantHqUnlocked();
        bool ShouldShowZombieHqUnlockSequence();
        bool IsZombieHqUnlocked();
        int GetZombieHqUnlockCount();
        bool ShouldShowFirstZombieUnlockChoice();
        bool ShouldShowSecondZombieUnlockChoice();
        bool ShouldShowFirstPlantUnlockChoice();
        bool ShouldShowSecondPlantUnlockChoice();
        bool IsMulliganUnlocked();
    }
}
