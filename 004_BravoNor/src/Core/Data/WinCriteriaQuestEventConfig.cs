using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Data
{
    /// <summary>
    /// Counts won matches of the game type, narrowed by faction (All: any), hero and colors.
    /// </summary>
    public class WinCriteriaQuestEventConfig : QuestEventConfig
    {
        public int Wins;
        public GameType GameType;
        public FactionType Faction = FactionType.All;
        public string HeroId = string.Empty;
        public CardColor Color;

        public override int GetGoal()
        {
            return Wins;
        }

        public override bool CouldBeCompletedInCombat()
        {
            return true;
        }
    }
}
