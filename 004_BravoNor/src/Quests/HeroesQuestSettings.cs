/*
 * Holds quest switches: whether quests are on, the cap on active quests, a test override for the
 * reminder delay, and the active local linear progression.
 */
using BravoNor.Game;

namespace BravoNor.Quests
{
    public interface HeroesQuestSettings
    {
        bool IsQuestsEnabled();
        void SetQuestsEnabled(bool isQuestsEnabled);
        int GetMaxActiveQuests();
        int GetTestOverrideReminderDelay();
        void SetActiveLocalQuestProgression(LinearQuestProgression progressionData);
        LinearQuestProgression GetActiveLocalQuestProgression();
    }
}
