using BravoNor.Engine;

namespace BravoNor.Core.Data
{
    /// <summary>
    /// Counts cards of the faction played in matches, narrowed by subtype, cost and kind (-1: any).
    /// </summary>
    public class PlayCardsQuestEventConfig : QuestEventConfig
    {
        public int Count;
        public FactionType Faction;
        public int Subtype = -1;
        public int MinCost = -1;
        public int MaxCost = -1;
        public bool FigtherOnly;
        public bool EffectOnly;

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
