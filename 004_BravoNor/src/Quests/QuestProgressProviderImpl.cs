/*
 * Reads and edits quest progress held in two in-memory records: the full record from
 * QuestProgressHolder and the delta record from QuestProgressDeltaHolder. Lookups read only the
 * full record, while creating, recording, clearing and resetting touch both, so the delta receives
 * the same increments as the full record. State and reward-displayed flags change only in the full
 * record. PersistPlayerProgress writes each record to its own local persister; the clear-all path
 * writes empty records directly.
 */
namespace BravoNor.Quests
{
    using System.Collections.Generic;
    using BravoNor.Engine.Data;
    using BravoNor.Identity;

    public class QuestProgressProviderImpl : QuestProgressProvider
    {
        [Inject] public LocalQuestProgressPersister LocalQuestProgressPersister { private get; set; }
        [Inject] public LocalQuestProgressDeltaPersister LocalQuestProgressDeltaPersister { private get; set; }
        [Inject] public QuestProgressHolder QuestProgressHolder { private get; set; }
        [Inject] public QuestProgressDeltaHolder QuestProgressDeltaHolder { private get; set; }
        [Inject] public UserService UserService { private get; set; }

        public QuestProgress GetAllPlayerProgress()
        {
            return QuestProgressHolder.GetProgress();
        }

        /// <summary>
        /// Linear search by quest id: the first match wins if an id appears twice, and null means
        /// there is no entry. A found entry with a null event list is given an empty one, so
        /// callers can Find and Add on it without null checks.
        /// </summary>
        public QuestProgression GetQuestProgression(string questId, QuestProgress playerProgress)
        {
            for (int progIndex = 0; progIndex < playerProgress.Progression.Count; progIndex++)
            {
                if (playerProgress.Progression[progIndex].QuestData.Id == questId)
                {
                    if (playerProgress.Progression[progIndex].EventProgressions == null)
                    {
                        playerProgress.Progression[progIndex].EventProgressions = new List<QuestEventProgression>();
                    }

                    return playerProgress.Progression[progIndex];
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the live list from the full record, so edits to it change held progress. Returns
        /// null for an unknown quest.
        /// </summary>
        public List<QuestEventProgression> GetPlayerQuestProgress(string questId)
        {
            var questProgression = GetQuestProgression(questId, QuestProgressHolder.GetProgress());

            if (questProgression != null)
            {
                return questProgression.EventProgressions;
            }

            return null;
        }

        public QuestProgression.ProgressionState GetPlayerQuestProgressionState(string questId)
        {
            var questProgression = GetQuestProgression(questId, QuestProgressHolder.GetProgress());

            if (questProgression != null)
            {
                return questProgression.State;
            }

            // An unknown quest is not started yet.
            return QuestProgression.ProgressionState.New;
        }

        /// <summary>
        /// Changes only the full record; an unknown quest is ignored rather than created.
        /// </summary>
        public void SetQuestProgressionState(string questId, QuestProgression.ProgressionState progressState)
        {
            var questProgression = GetQuestProgression(questId, QuestProgressHolder.GetProgress());

            if (questProgression != null)
            {
                questProgression.State = progressState;
            }
        }

        /// <summary>
        /// Sets the flag only in the full record, and only if the quest has an entry there.
        /// </summary>
        public void MarkRewardsDisplayed(string questId)
        {
            var progression = GetQuestProgression(questId, QuestProgressHolder.GetProgress());

            if (progression != null)
            {
                progression.RewardDisplayed = true;
            }
        }

        public bool HasBeenDisplayed(string questId)
        {
            var progression = GetQuestProgression(questId,  QuestProgressHolder.GetProgress());
            // Unknown quests count as displayed, so a quest with no entry never has a reward
            // pending.
            return progression == null || progression.RewardDisplayed;
        }

        /// <summary>
        /// Adds an entry in the New state to both records. An existing entry in either record is
        /// kept as it is, so repeated calls add nothing.
        /// </summary>
        public void CreateQuestProgression(ClientQuestData questData)
        {
            var progress = QuestProgressHolder.GetProgress();
            CreateQuestProgression(questData, progress);

            var progressDelta = QuestProgressDeltaHolder.GetProgress();
            CreateQuestProgression(questData, progressDelta);
        }

        private QuestProgression CreateQuestProgression(ClientQuestData questData, QuestProgress playerProgress)
        {
            var questProgression = GetQuestProgression(questData.Id, playerProgress);
            if (questProgression == null)
            {
                questProgression = new QuestProgression
                {
                    QuestData = questData,
                    State = QuestProgression.ProgressionState.New
                };

                playerProgress.Progression.Add(questProgression);
            }

            return questProgression;
        }

        public void RecordPlayerProgress(string questId, string eventId, int progress)
        {
            // If the quest is missing from the full record, questProgression is null and no
            // delta entry is created for it.
            var questProgression = GetQuestProgression(questId, QuestProgressHolder.GetProgress());
            RecordIndividualQuestProgress(eventId, progress, questProgression);

            // Example: with event kill at 5 in the full record, recording 3 makes it 8. The same 3
            // goes to the delta entry, which is created from the full record's quest data if it is
            // missing.
            var deltaQuestProgression = GetQuestProgression(questId, QuestProgressDeltaHolder.GetProgress());

            if (deltaQuestProgression == null && questProgression != null)
            {
                deltaQuestProgression = CreateQuestProgression(questProgression.QuestData,
                    QuestProgressDeltaHolder.GetProgress());
            }

            RecordIndividualQuestProgress(eventId, progress, deltaQuestProgression);
        }

        /// <summary>
        /// Increments are additive and matched by event name. An unseen event starts at 0, so a
        /// first call with 4 stores 4. A null progression makes the call do nothing.
        /// </summary>
        private void RecordIndividualQuestProgress(string eventId, int progress,
            QuestProgression individualQuestProgress)
        {
            if (individualQuestProgress != null)
            {
                var currEventProgressList = individualQuestProgress.EventProgressions;
                var currEventProgress = currEventProgressList.Find(evt => evt.EventName == eventId);

                if (currEventProgress == null)
                {
                    currEventProgress = new QuestEventProgression()
                    {
                        EventName = eventId
                    };

                    individualQuestProgress.EventProgressions.Add(currEventProgress);
                }

                currEventProgress.Progress += progress;
            }
        }

        /// <summary>
        /// The only method here that writes the in-memory records out; the other edits stay in
        /// memory until it runs.
        /// </summary>
        public void PersistPlayerProgress()
        {
            LocalQuestProgressPersister.Write(QuestProgressHolder.GetProgress());
            LocalQuestProgressDeltaPersister.Write(QuestProgressDeltaHolder.GetProgress());
        }

        /// <summary>
        /// Wipes both files on disk but leaves the in-memory holders untouched. It also resets
        /// every user tag in the enum range from its first member to its last.
        /// </summary>
        public void UnsafeClearAllProgress()
        {
            LocalQuestProgressPersister.Write(new QuestProgress());
            LocalQuestProgressDeltaPersister.Write(new QuestProgress());

            for (var tag = UserTag.PvEGamesCompletedAsPlants; tag <= UserTag.TutorialFlipper; tag++)
            {
                UnsafeSetTagValue(tag, 0);
            }
        }

        private void UnsafeSetTagValue(UserTag userTag, int value)
        {
            // Tag is given the difference to the target rather than the target itself. A tag at 7
            // gets -7 to reach 0, and a tag already at 0 gets 0.
            var diff = value - UserService.GetTagValue(userTag);
            UserService.Tag(userTag, diff);

            // Saves after each tag, so the clear-all loop saves once per tag in its range.
            UserService.Save();
        }

        /// <summary>
        /// Removes the quest's entry from both records; a record without the quest is left as it
        /// is.
        /// </summary>
        public void ClearProgress(string questId)
        {
            var questProgressionRecords = QuestProgressHolder.GetProgress();
            ClearProgress(questId, questProgressionRecords);

            var deltaProgressionRecords = QuestProgressDeltaHolder.GetProgress();
            ClearProgress(questId, deltaProgressionRecords);
        }

        private void ClearProgress(string questId, QuestProgress playerProgress)
        {
            var questProgression = GetQuestProgression(questId, playerProgress);

            if (questProgression != null)
            {
                playerProgress.Progression.Remove(questProgression);
            }
        }

        /// <summary>
        /// Zeroes every event count of the quest in both records while keeping the entry, its state
        /// and its event names. Unlike ClearProgress, the quest stays known.
        /// </summary>
        public void ResetLocalFeatureUnlockProgress(string questId)
        {
            var questProgressionRecords = QuestProgressHolder.GetProgress();
            ResetLocalFeatureUnlockProgress(questId, questProgressionRecords);

            var deltaProgressionRecords = QuestProgressDeltaHolder.GetProgress();
            ResetLocalFeatureUnlockProgress(questId, deltaProgressionRecords);
        }

        private void ResetLocalFeatureUnlockProgress(string questId, QuestProgress playerProgress)
        {
            var questProgression = GetQuestProgression(questId, playerProgress);

            if (questProgression != null)
            {
                for (var progIndex = 0; progIndex < questProgression.EventProgressions.Count; progIndex++)
                {
                    questProgression.EventProgressions[progIndex].Progress = 0;
                }
            }
        }
    }
}
