namespace BravoNor.Core.Data
{
    /// <summary>
    /// Counts cards added to the collection.
    /// </summary>
    public class GainCardsQuestEventConfig : QuestEventConfig
    {
        public int Count;

        public override int GetGoal()
        {
            return Count;
        }
    }
}
