/*
 * Answers feature-unlock questions by combining a configured FeatureUnlockQuestProgression with
 * per-user tags. ConfigureFeatureUnlockProgression must be called first, because until then the
 * mapping lookups return empty strings, empty lists or 0. A feature-unlock quest counts as
 * complete when its FeatureUnlockCompletion tag is above 0, which RecordFeatureUnlocked writes.
 * The HQ and hero-choice checks pair a completed quest with a user tag still below 1.
 */
using System.Collections.Generic;
using BravoNor.Engine.Data;
using BravoNor.Identity;
using BravoNor.Progression;

namespace BravoNor.Quests
{
    public class UserBasedFeatureUnlockUtils : FeatureUnlockUtils
    {
        public const string F_UNLOCK_ZOMBIE_HQ = "F_UnlockZombieHQ";
        public const string F_UNLOCK_MULLIGAN = "F_UnlockMulligan";

        [Inject]
        public ProgressionUtility ProgressionUtility { private get; set; }

        [Inject]
        public UserService UserService { private get; set; }

        /// <summary>
        /// It is null until configured. The methods that iterate it check for null first.
        /// </summary>
        private FeatureUnlockQuestProgression FeatureUnlockQuestProgression;

        public void ConfigureFeatureUnlockProgression(FeatureUnlockQuestProgression featureUnlockProgression)
        {
            FeatureUnlockQuestProgression = featureUnlockProgression;
        }

        /// <summary>
        /// Every mapping is scanned without breaking, so with duplicate quest ids the last match
        /// wins. An unknown id gives 0.
        /// </summary>
        public virtual int GetGamesPlayedToShowForQuest(string questId)
        {
            int gamePlayedToShow = 0;

            if (FeatureUnlockQuestProgression == null)
            {
                return gamePlayedToShow;
            }

            foreach (FeatureUnlockQuestProgression.FeatureUnlockQuestMapping
                mapping in FeatureUnlockQuestProgression.Quests)
            {
                if (mapping.QuestId == questId)
                {
                    gamePlayedToShow = mapping.GamesPlayedToShow;
                }
            }

            return gamePlayedToShow;
        }

        /// <summary>
        /// Entries are walked in list order, and the walk stops once MaxActiveQuests ids are
        /// collected. An entry qualifies when the completed game count is at least its
        /// GamesPlayedToShow and it is not yet complete. For example, with MaxActiveQuests 1,
        /// thresholds 0 and 3 and 5 games played, only the first incomplete entry is returned.
        /// </summary>
        public virtual List<string> GetFeatureUnlockAvailableQuests()
        {
            List<string> availableQuests = new List<string>();

            if (FeatureUnlockQuestProgression == null || ProgressionUtility == null)
            {
                return availableQuests;
            }

            if (FeatureUnlockQuestProgression.QuestsEnabled)
            {
                int gamesPlayed = ProgressionUtility.GetCompletedGameCount();
                for (int i = 0;
                    i < FeatureUnlockQuestProgression.Quests.Count && availableQuests.Count < FeatureUnlockQuestProgression.MaxActiveQuests;
                    ++i)
                {
                    FeatureUnlockQuestProgression.FeatureUnlockQuestMapping mapping =
                        FeatureUnlockQuestProgression.Quests[i];
                    if (mapping.GamesPlayedToShow <= gamesPlayed && !IsFeatureUnlockQuestCompleted(mapping.QuestId))
                    {
                        if (mapping.IsDependsOnPrevious)
                        {
                            // This reads the entry at i - 1, so the first entry in the list must
                            // not set IsDependsOnPrevious or the index is out of range.
                            FeatureUnlockQuestProgression.FeatureUnlockQuestMapping
                                previousMapping = FeatureUnlockQuestProgression.Quests[i - 1];
                            // A dependent entry is offered only once its predecessor is
                            // complete.
                            if (IsFeatureUnlockQuestCompleted(previousMapping.QuestId))
                            {
                                availableQuests.Add(mapping.QuestId);
                            }
                        }
                        else
                        {
                            availableQuests.Add(mapping.QuestId);
                        }
                    }
                }
            }
            return availableQuests;
        }

        /// <summary>
        /// Unlike the available list, this ignores games played, MaxActiveQuests and dependencies.
        /// It returns every incomplete mapped quest in list order, or an empty list when quests are
        /// disabled.
        /// </summary>
        public virtual List<string> GetAllNotUnlockedFeatureUnlockQuests()
        {
            List<string> notUnlockedQuests = new List<string>();

            if (FeatureUnlockQuestProgression == null || ProgressionUtility == null)
            {
                return notUnlockedQuests;
            }

            if (FeatureUnlockQuestProgression.QuestsEnabled)
            {
                foreach (FeatureUnlockQuestProgression.FeatureUnlockQuestMapping
                    mapping in FeatureUnlockQuestProgression.Quests)
                {
                    if (!IsFeatureUnlockQuestCompleted(mapping.QuestId))
                    {
                        notUnlockedQuests.Add(mapping.QuestId);
                    }
                }
            }
            return notUnlockedQuests;
        }

        private bool IsFeatureUnlockQuestCompleted(string questId)
        {
            // Any positive tag value counts as complete. RecordFeatureUnlocked writes 1.
            return UserService.GetTagValue(DynamicTagType.FeatureUnlockCompletion, questId) > 0;
        }

        /// <summary>
        /// Both outputs start as empty strings, which is what callers get for a missing config or
        /// an unknown quest. Otherwise the first match wins.
        /// </summary>
        public virtual void GetToastMessageAndImage(string questId, out string toastMessage, out string toastImageName)
        {
            toastMessage = string.Empty;
            toastImageName = string.Empty;

            if (FeatureUnlockQuestProgression == null)
            {
                return;
            }

            foreach (FeatureUnlockQuestProgression.FeatureUnlockQuestMapping
                mapping in FeatureUnlockQuestProgression.Quests)
            {
                if (mapping.QuestId == questId)
                {
                    toastMessage = mapping.ToastMessage;
                    toastImageName = mapping.ToastImageName;
                    break;
                }
            }
        }

        /// <summary>
        /// The first matching entry wins here, unlike GetGamesPlayedToShowForQuest. If no entry
        /// matches, the result is 0.
        /// </summary>
        public virtual int GetQuestFunnelNumber(string questId)
        {
            int funnelNumber = 0;

            if (FeatureUnlockQuestProgression == null)
            {
                return funnelNumber;
            }

            foreach (FeatureUnlockQuestProgression.FeatureUnlockQuestMapping
                mapping in FeatureUnlockQuestProgression.Quests)
            {
                if (mapping.QuestId == questId)
                {
                    funnelNumber = mapping.FunnelNumber;
                    break;
                }
            }

            return funnelNumber;
        }

        /// <summary>
        /// The value 1 written here is above 0, so IsFeatureUnlockQuestCompleted then reports the
        /// quest as complete.
        /// </summary>
        public virtual void RecordFeatureUnlocked(string questId)
        {
            UserService.Tag(DynamicTagType.FeatureUnlockCompletion, questId, 1);
        }

        /// <summary>
        /// This is true once the HasSeenPlantHqUnlock tag value is at least 1.
        /// </summary>
        public virtual bool IsPlantHqUnlocked()
        {
            return !CheckForTagNotPresent(UserTag.HasSeenPlantHqUnlock);
        }

        private bool CheckForTagNotPresent(UserTag tag)
        {
            // A tag value below 1, including 0, counts as absent.
            return UserService.GetTagValue(tag) < 1;
        }

        /// <summary>
        /// This is true only after the zombie HQ quest is complete and before HasSeenZombieHqUnlock
        /// reaches 1, so the sequence is offered until that tag is set.
        /// </summary>
        public virtual bool ShouldShowZombieHqUnlockSequence()
        {
            return IsZombieHqUnlocked() && CheckForTagNotPresent(UserTag.HasSeenZombieHqUnlock);
        }

        public virtual bool IsZombieHqUnlocked()
        {
            return IsFeatureUnlockQuestCompleted(F_UNLOCK_ZOMBIE_HQ);
        }

        /// <summary>
        /// The result is the quest's games-played threshold plus the per-user FeatureUnlockDelay
        /// tag, minus the completed game count. For example, a threshold of 5, a delay of 2 and 4
        /// games played give 3. The result is 0 or negative once enough games are played.
        /// </summary>
        public virtual int GetZombieHqUnlockCount()
        {
            int minToUnlock = GetGamesPlayedToShowForQuest(F_UNLOCK_ZOMBIE_HQ);
            int delinquency = UserService.GetTagValue(DynamicTagType.FeatureUnlockDelay, F_UNLOCK_ZOMBIE_HQ);
            int postponedUnlocks = minToUnlock + delinquency;
            postponedUnlocks -= ProgressionUtility.GetCompletedGameCount();
            return postponedUnlocks;
        }

        /// <summary>
        /// Each choice check pairs a hero-unlock quest with the tag recording the choice, and the
        /// choice is offered until that tag reaches 1. The plant checks pair Hero2 with
        /// HasChosenSecondPlantHero and Hero3 with HasChosenThirdPlantHero.
        /// </summary>
        public virtual bool ShouldShowFirstZombieUnlockChoice()
        {
            return IsFeatureUnlockQuestCompleted("F_UnlockZombieHero2")
                   && CheckForTagNotPresent(UserTag.HasChosenFirstZombieHero);
        }

        public virtual bool ShouldShowSecondZombieUnlockChoice()
        {
            return IsFeatureUnlockQuestCompleted("F_UnlockZombieHero3")
                   && CheckForTagNotPresent(UserTag.HasChosenSecondZombieHero);
        }

        public virtual bool ShouldShowFirstPlantUnlockChoice()
        {
            return IsFeatureUnlockQuestCompleted("F_UnlockPlantHero2")
                   && CheckForTagNotPresent(UserTag.HasChosenSecondPlantHero);
        }

        public virtual bool ShouldShowSecondPlantUnlockChoice()
        {
            return IsFeatureUnlockQuestCompleted("F_UnlockPlantHero3")
                   && CheckForTagNotPresent(UserTag.HasChosenThirdPlantHero);
        }

        /// <summary>
        /// Mulligan counts as unlocked as soon as its feature-unlock quest has a positive
        /// completion tag.
        /// </summary>
        public virtual bool IsMulliganUnlocked()
        {
            return IsFeatureUnlockQuestCompleted(F_UNLOCK_MULLIGAN);
        }
    }
}
