/*
 * Supplies a fixed FeatureUnlockUtils that changes nothing. Plant HQ, zombie HQ and mulligan
 * report as already unlocked, and no unlock sequence or unlock choice is ever offered. Counts and
 * funnel numbers are zero and quest lists are empty. Configuring and recording calls are ignored,
 * so every answer is the same whatever was called before.
 */
using System.Collections.Generic;
using BravoNor.Quests;

namespace BravoNor.Quests
{
    public class TestFeatureUnlockUtils : FeatureUnlockUtils
    {
        /// <summary>
        /// The progression argument is ignored, so calling this in any order leaves the answers
        /// below unchanged.
        /// </summary>
        public void ConfigureFeatureUnlockProgression(FeatureUnlockQuestProgression featureUnlockProgression) { }

        public int GetGamesPlayedToShowForQuest(string questId)
        {
            return 0;
        }

        /// <summary>
        /// Each call returns a new empty list, so a caller that adds to it does not affect later
        /// results.
        /// </summary>
        public List<string> GetFeatureUnlockAvailableQuests()
        {
            return new List<string>();
        }

        public List<string> GetAllNotUnlockedFeatureUnlockQuests()
        {
            return new List<string>();
        }

        /// <summary>
        /// No feature-unlock quests are configured under test, so there is no toast for any quest.
        /// </summary>
        public void GetToastMessageAndImage(string questId, out string toastMessage, out string toastImageName)
        {
            toastMessage = string.Empty;
            toastImageName = string.Empty;
        }

        public int GetQuestFunnelNumber(string questId)
        {
            return 0;
        }

        public void RecordFeatureUnlocked(string questId)
        {
        }

        /// <summary>
        /// Features report as unlocked while every ShouldShow query answers false, so flows gated
        /// on an unlock proceed without playing any unlock sequence.
        /// </summary>
        public bool IsPlantHqUnlocked()
        {
            return true;
        }

        public bool ShouldShowZombieHqUnlockSequence()
        {
            return false;
        }

        public bool IsZombieHqUnlocked()
        {
            return true;
        }

        public int GetZombieHqUnlockCount()
        {
            return 0;
        }

        public bool ShouldShowFirstZombieUnlockChoice()
        {
            return false;
        }

        public bool ShouldShowSecondZombieUnlockChoice()
        {
            return false;
        }

        public bool ShouldShowFirstPlantUnlockChoice()
        {
            return false;
        }

        public bool ShouldShowSecondPlantUnlockChoice()
        {
            return false;
        }

        public bool IsMulliganUnlocked()
        {
            return true;
        }
    }
}
