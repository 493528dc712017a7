using BravoNor.Engine;

namespace BravoNor.Core.Data
{
    /// <summary>
    /// Counts cards destroyed in matches, by the cards' faction.
    /// </summary>
    public class DestroyCardsQuestEventConfig : QuestEventConfig
    {
        public int Count;
        public FactionType Faction;

        public override int GetGoal()
        {
            return Count;
        }

        public override bool CouldBeCompletedInCombat()
        {
            return true;
        }
    }
}
