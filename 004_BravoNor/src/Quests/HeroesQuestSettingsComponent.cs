/*
 * Unity component that supplies quest settings through HeroesQuestSettings. It holds quest
 * enablement, which can be changed at runtime, a maximum number of active quests that defaults to
 * 2 and a reminder delay override that defaults to -1. It also keeps the current local linear
 * quest progression, which exists only in memory.
 */
using BravoNor.Common;
using BravoNor.Game;
using UnityEngine;

namespace BravoNor.Quests
{
    public class HeroesQuestSettingsComponent : MonoBehaviour, HeroesQuestSettings
    {
        public bool QuestsEnabled;
        public int MaxActiveQuests = 2;
        public int TestOverrideReminderDelay = -1;

        /// <summary>
        /// It is private and not serialized, so it stays null until SetActiveLocalQuestProgression
        /// is called.
        /// </summary>
        private LinearQuestProgression CurrentLocalQuestProgression;

        public bool IsQuestsEnabled()
        {
            return QuestsEnabled;
        }

        public void SetQuestsEnabled(bool isQuestsEnabled)
        {
            QuestsEnabled = isQuestsEnabled;
        }

        public int GetMaxActiveQuests()
        {
            return MaxActiveQuests;
        }

        public int GetTestOverrideReminderDelay()
        {
            return TestOverrideReminderDelay;
        }

        public void SetActiveLocalQuestProgression(LinearQuestProgression progressionData)
        {
            CurrentLocalQuestProgression = progressionData;
        }

        public LinearQuestProgression GetActiveLocalQuestProgression()
        {
            return CurrentLocalQuestProgression;
        }
    }
}
