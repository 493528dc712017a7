/*
 * Converts quest progress between the local QuestProgress model and the server's shapes. ToDto
 * flattens each quest that is not a feature-unlock quest into an id plus a list of per-event
 * progress values. FromDto writes the values from a server AwardedQuests reply back into the
 * current QuestProgress in place, matched by position. SyncQuestProgressCommand uses ToDto for the
 * request body and FromDto on the reply.
 */
using System;
using BravoNor.Core.Services;
using BravoNor.Engine.Data;
using static BravoNor.Engine.Data.QuestProgression;
using BravoNor.Game;
using BravoNor.UI;

namespace BravoNor.Quests
{
    public class QuestProgressDtoTranslator
    {
        [Inject]
        public QuestProgressProvider QuestProgressProvider { private get; set; }

        [Inject]
        public QuestDataService QuestDataService { private get; set; }

        [Inject]
        public QuestUtils QuestUtils { private get; set; }

        public virtual QuestProgressDto ToDto(QuestProgress progress)
        {
            QuestProgressDto questProgressDto = new QuestProgressDto();
            for (int i = 0; i < progress.Progression.Count; i++)
            {
                QuestProgression individualProgress = progress.Progression[i];
                string questId = individualProgress.QuestData.Id;

                // Feature-unlock quests are skipped before any DTO entry is created, so they never
                // reach the payload.
                if(QuestUtils.IsFeatureUnlockQuest(questId))
                {
                    continue;
                }

                IndividualQuestProgressDto individualQuestProgressDto = CreateIndividualQuestDto(individualProgress, questProgressDto);
                AddProgressToDto(individualProgress, individualQuestProgressDto);
            }

            return questProgressDto;
        }

        private static IndividualQuestProgressDto CreateIndividualQuestDto(QuestProgression individualProgress, QuestProgressDto questProgressDto)
        {
            var individualQuestProgressDto = new IndividualQuestProgressDto();
            var questId = individualProgress.QuestData.Id;
            individualQuestProgressDto.QuestId = questId;
            // The entry joins the parent DTO before its progress is filled. A quest with null
            // EventProgressions therefore still appears, with no progress values added.
            questProgressDto.QuestProgress.Add(individualQuestProgressDto);
            return individualQuestProgressDto;
        }

        private static void AddProgressToDto(QuestProgression individualProgress, IndividualQuestProgressDto individualProgressDto)
        {
            if (individualProgress.EventProgressions == null)
            {
                return;
            }

            for (int i = 0; i < individualProgress.EventProgressions.Count; i++)
            {
                QuestEventProgression progression = individualProgress.EventProgressions[i];
                // Values are appended in EventProgressions order, so position i in the DTO matches
                // event i. UpdateProgress relies on the same positions.
                individualProgressDto.Progress.Add(progression.Progress);
            }
        }

        public virtual QuestProgress FromDto(AwardedQuests updatedQuestProgress, QuestProgress currentQuestProgress)
        {
            for (int i = 0; i < updatedQuestProgress.Quests.Count; i++)
            {
                IndividualQuest updatedQuest = updatedQuestProgress.Quests[i];
                QuestProgression currentQuestProgression = QuestProgressProvider.GetQuestProgression(updatedQuest.Id,
                    currentQuestProgress);
                // A quest the server reports that has no local progression is ignored, and nothing
                // is created for it.
                if (currentQuestProgression == null)
                {
                    continue;
                }

                UpdateProgress(currentQuestProgression, updatedQuest);
            }

            // Returns the same object it was given, now changed, so any holder of
            // currentQuestProgress sees the updates.
            return currentQuestProgress;
        }

        private void UpdateProgress(QuestProgression currentQuestProgression, IndividualQuest updatedQuest)
        {
            for (int i = 0; i < updatedQuest.Progress.Count; i++)
            {
                // When the server reports more events than exist locally, a progression is
                // appended and named from the quest definition's event at that index. Example: 2
                // local events and 3 server values. At i = 2, Count 2 <= 2, so event 2 is added
                // and then given its value.
                if (currentQuestProgression.EventProgressions.Count <= i)
                {
                    var questInfo = QuestDataService.GetQuest(updatedQuest.Id);
                    string questEventId = questInfo.QuestEvents[i].EventId;
                    currentQuestProgression.EventProgressions.Add(new QuestEventProgression()
                    {
                        EventName = questEventId
                    });
                }

                currentQuestProgression.EventProgressions[i].Progress = updatedQuest.Progress[i];
            }
        }
    }
}
