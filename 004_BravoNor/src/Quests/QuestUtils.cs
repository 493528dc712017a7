/*
 * Answers quest-state questions from injected services. It combines stored player progression with
 * quest configs to tell whether a quest is complete, new, ready to turn in or still progressable,
 * and it sums progress and goals for display. It also reads and writes the linear quest
 * progression, which is kept as per-quest completion tags on the user service. Older fixed user
 * tags are migrated into those per-quest tags once.
 */
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Identity;
using System.Collections.Generic;
using System;
using BravoNor.Game;
using BravoNor.Utilities;
using BravoNor.Engine.Data;

namespace BravoNor.Quests
{
    public class QuestUtils
    {
        [Inject]
        public QuestProgressProvider QuestProgressProvider { private get; set; }

        [Inject]
        public QuestDataService QuestDataService { private get; set; }

        [Inject]
        public HeroesQuestSettings HeroesQuestSettings { private get; set; }

        [Inject]
        public UserService UserService { private get; set; }
        
        [Inject]
        public QuestProvider QuestProvider { private get; set; }

        public virtual bool IsQuestCompleted(string questId)
        {
            var state = QuestProgressProvider.GetPlayerQuestProgressionState(questId);
            return state == QuestProgression.ProgressionState.Complete;
        }

        /// <summary>
        /// True as soon as the updated state of any active quest is New.
        /// </summary>
        public virtual bool HasNewQuests(string playerId)
        {
            var activeQuests = QuestProvider.GetActiveQuests();

            foreach (var questId in activeQuests) {
                if (GetUpdatedProgressionState(questId) == QuestProgression.ProgressionState.New)
                    return true;
            }

            return false;
        }

        public virtual bool IsFeatureUnlockQuest(string questId)
        {
            // A quest id for which the data service returns null counts as not a feature-unlock
            // quest.
            var quest = QuestDataService.GetQuest(questId);
            if(quest == null)
            {
                return false;
            }
            return IsFeatureUnlockQuest(quest);

        }
        
        public virtual bool IsFeatureUnlockQuest(QuestConfig quest)
        {
            // True when any event of the quest is a FeatureUnlockQuestEventConfig.
            foreach(var questEvent in quest.QuestEvents)
            {
                var featureUnlockQuestEvent = questEvent as FeatureUnlockQuestEventConfig;
                if (featureUnlockQuestEvent != null)
                {
                    return true;
                }
            }

            return false;
        }

        public virtual QuestProgression.ProgressionState GetUpdatedProgressionState(string questId)
        {
            // Only New, InProgress and Progressed can be promoted. When stored progress exists,
            // each event's goal is compared with the entry whose EventName matches the event's
            // EventId, and a missing entry counts as 0. E.g. goals 3 and 5 with progress 3 and 4
            // keep the stored state, while progress 3 and 5 gives PendingTurnIn. Without stored
            // progress, the stored state is returned.
            var currentState = QuestProgressProvider.GetPlayerQuestProgressionState(questId);
            if (IsProgressable(currentState)) {
                var quest = QuestDataService.GetQuest(questId);
                var progress = QuestProgressProvider.GetPlayerQuestProgress(questId);

                if (progress != null) {
                    foreach (var questEvent in quest.QuestEvents) {
                        int goal = questEvent.GetGoal();
                        var questEventProgress = progress.Find(evt => evt.EventName == questEvent.EventId);
                        int currrentValue = questEventProgress != null ? questEventProgress.Progress : 0;
                        if (currrentValue < goal)
                            return currentState;
                    }

                    return QuestProgression.ProgressionState.PendingTurnIn;
                }
            }

            return currentState;
        }

        public virtual bool CanProgress(string questId)
        {
            var state = GetUpdatedProgressionState(questId);
            return IsProgressable(state);
        }   

        public bool IsProgressable(QuestProgression.ProgressionState currentState) {
            return currentState == QuestProgression.ProgressionState.New ||
                   currentState == QuestProgression.ProgressionState.InProgress ||
                   currentState == QuestProgression.ProgressionState.Progressed;
        }

        public virtual int GetTotalQuestProgress(string questId)
        {
            var length = 0;
            // Adds up every stored progress entry, or returns 0 when none are stored; e.g. entries
            // 2 and 7 give 9.
            var completionConditions = QuestProgressProvider.GetPlayerQuestProgress(questId);

            if (completionConditions != null) {
                for (var i = 0; i < completionConditions.Count; i++) {
                    length += completionConditions[i].Progress;
                }
            }

            return length;
        }

        public virtual int GetTotalQuestGoal(string questId)
        {
            var quest = QuestDataService.GetQuest(questId);
            return GetTotalQuestGoal(quest);
        }

        public virtual int GetTotalQuestGoal(QuestConfig quest)
        {
            int length = 0;
            // Sums GetGoal over all events, so a quest with goals 3 and 5 reports 8.
            var completionConditions = quest.QuestEvents;

            for (var i = 0; i < completionConditions.Count; i++) {
                length += completionConditions[i].GetGoal();
            }

            return length;
        }

        public virtual int GetLinearQuestProgress()
        {
            // Returns the index of the first step in Quests2 where no quest has a completion tag
            // of at least 1, or -1 when every step has one. E.g. steps [A, B], [C], [D] with only
            // A tagged give 1.
            LinearQuestProgression progression = HeroesQuestSettings.GetActiveLocalQuestProgression();

            for (int i = 0; i < progression.Quests2.Count; ++i) {
                bool progressed = false;

                foreach (var questComponent in progression.Quests2[i].QuestList) {
                    if (UserService.GetTagValue(DynamicTagType.LinearQuestCompletions, questComponent.name) >= 1) {
                        progressed = true;
                        break;
                    }
                }

                if (!progressed)
                    return i;
            }

            return -1;
        }

        public virtual void UnsafeSetLinearQuestProgress(int progress)
        {
            LinearQuestProgression progression = HeroesQuestSettings.GetActiveLocalQuestProgression();

            // Every quest in the steps below progress gets tag 1 and all others get 0. A progress
            // of 2 marks steps 0 and 1 done, and a progress of 0 clears them all.
            for (int i = 0; i < progression.Quests2.Count; ++i) {
                foreach (var questComponent in progression.Quests2[i].QuestList) {
                    UnsafeSetTagValue(DynamicTagType.LinearQuestCompletions, questComponent.name, i < progress ? 1 : 0);
                }
            }

            UserService.Save();
        }

        private void UnsafeSetTagValue(DynamicTagType userTag, string tagId, int value)
        {
            // Tag is given the difference between the wanted and the current value: current 3 and
            // wanted 1 gives -2.
            int currentValue = UserService.GetTagValue(userTag, tagId);
            int delta = value - currentValue;
            UserService.Tag(userTag, tagId, delta);
            UserService.Save();
        }

        public virtual bool IsInLinearProgression(string questId)
        {
            LinearQuestProgression progression = HeroesQuestSettings.GetActiveLocalQuestProgression();

            foreach (var questMapping in progression.Quests2) {
                foreach (var questComponent in questMapping.QuestList) {
                    if (questComponent.name == questId)
                        return true;
                }
            }

            return false;
        }

        public bool DoesQuestCompletionStartQuestToastQueue(string questId)
        {
            // True only when none of the quest's events could be completed in combat; a quest with
            // no events also gives true.
            return CantBeCompletedInCombat(questId);
        }
 
        private bool CantBeCompletedInCombat(string questId)
        {
            var quest = QuestDataService.GetQuest(questId);

            foreach (var questEvent in quest.QuestEvents) {
                if (questEvent.CouldBeCompletedInCombat())
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Takes local/server tag values and converts them to linear progression 'tags'
        /// This is essentially a safeguard against the migration of the linear progression quests to dynamic tags.
        /// Will only update once, as long as the tag value exceeds 0.
        /// </summary>
        public virtual void MigrateLinearTags()
        {
            if (UserService.GetTagValue(UserTag.LinearQuestMigrations) > 0) {
                return;
            }
            
            LinearQuestProgression progression = HeroesQuestSettings.GetActiveLocalQuestProgression();

            // Depends on the legacy tags being declared in sequence between LinearQuest1 and LinearQuestMax;
            // LinearQuestMax itself is left out.
            for (UserTag tag = UserTag.LinearQuest1; tag < UserTag.LinearQuestMax; ++tag) {
                if (UserService.GetTagValue(tag) <= 0) {
                    continue;
                }

                // A legacy tag above 0 marks as completed every quest that LegacyQuests maps to
                // it; several quests can share one legacy tag.
                var questIds = FindLegacyQuestIds(tag, progression);

                foreach (var id in questIds) {
                    UserService.Tag(DynamicTagType.LinearQuestCompletions, id, 1);
                }
            }

            // The migration flag is set after the loop, so later calls return at the guard above.
            UserService.Tag(UserTag.LinearQuestMigrations, 1);
            UserService.Save();
        }

        private IEnumerable<string> FindLegacyQuestIds(UserTag linearTag, LinearQuestProgression progression)
        {
            List<string> ids = new List<string>();

            foreach (var mapping in progression.LegacyQuests) {
                if (mapping.Tag == linearTag) {
                    ids.Add(mapping.Quest.name);
                }
            }

            return ids;
        }
    }
}
