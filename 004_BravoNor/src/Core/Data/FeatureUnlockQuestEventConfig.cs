namespace BravoNor.Core.Data
{
    /// <summary>
    /// Unlocks a feature once enough games have been played.
    /// </summary>
    public class FeatureUnlockQuestEventConfig : QuestEventConfig
    {
        public int GamesPlayedToFulfill;

        public override int GetGoal()
        {
            return GamesPlayedToFulfill;
        }

        public override bool CouldBeCompletedInCombat()
        {
            return true;
        }
    }
}
