namespace BravoNor.Core.Data
{
    /// <summary>
    /// Counts decks saved in the deck editor.
    /// </summary>
    public class SaveTeamQuestEventConfig : QuestEventConfig
    {
        public int Count = 1;

        public override int GetGoal()
        {
            return Count;
        }
    }
}
