namespace BravoNor.Core.Data
{
    /// <summary>
    /// Counts edits of a deck's superpowers.
    /// </summary>
    public class EditPowersQuestEventConfig : QuestEventConfig
    {
        public int Count = 1;

        public override int GetGoal()
        {
            return Count;
        }
    }
}
