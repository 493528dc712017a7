/*
 * Holds the delta record of quest progress and reports whether it contains anything to sync.
 * NeedsSync scans every quest entry and returns true at the first event with a positive count,
 * skipping entries with no event list and feature unlock quests.
 */
namespace BravoNor.Quests
{
    using BravoNor.Engine.Data;

    public class QuestProgressDeltaHolderImpl : QuestProgressHolderImpl, QuestProgressDeltaHolder
    {
        [Inject] public QuestUtils QuestUtils { private get; set; }

        public virtual bool NeedsSync()
        {
            var progress = GetProgress();

            for (var progressIndex = 0; progressIndex < progress.Progression.Count; progressIndex++)
            {
                var progression = progress.Progression[progressIndex];

                if (progression.EventProgressions == null)
                {
                    continue;
                }

                // Don't count feature unlock quests towards having progress
                if (QuestUtils.IsFeatureUnlockQuest(progression.QuestData.Id))
                {
                    continue;
                }

                for (var eventIndex = 0; eventIndex < progression.EventProgressions.Count; eventIndex++)
                {
                    // Only counts above zero qualify. A delta whose only event sits at 0, or whose
                    // counts belong only to feature unlock quests, yields false.
                    if (progression.EventProgressions[eventIndex].Progress > 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
