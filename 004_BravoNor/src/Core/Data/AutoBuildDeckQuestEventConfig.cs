namespace BravoNor.Core.Data
{
    /// <summary>
    /// Counts decks built with the automatic deck builder.
    /// </summary>
    public class AutoBuildDeckQuestEventConfig : QuestEventConfig
    {
        public int Count = 1;

        public override int GetGoal()
        {
            return Count;
        }
    }
}
