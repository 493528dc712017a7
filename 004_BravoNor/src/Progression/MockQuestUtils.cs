/*
 * Stands in for QuestUtils with fixed answers: every quest reports Complete and linear quest
 * progress is always 1, whatever the arguments.
 */
using BravoNor.Engine.Data;
using BravoNor.Game;
using BravoNor.Quests;

namespace BravoNor.Progression
{
    public class MockQuestUtils:QuestUtils
    {
        public override QuestProgression.ProgressionState GetUpdatedProgressionState(string questId)
        {
            return QuestProgression.ProgressionState.Complete;
        }

        public override int GetLinearQuestProgress()
        {
            return 1;
        }
    }
}
