using BravoNor.Engine;

namespace BravoNor.Core.Data
{
    /// <summary>
    /// Counts damage done to the enemy hero while playing the faction.
    /// </summary>
    public class DoHeroDamageAsFactionQuestEventConfig : QuestEventConfig
    {
        public int Damage;
        public FactionType Faction;

        public override int GetGoal()
        {
            return Damage;
        }

        public override bool CouldBeCompletedInCombat()
        {
            return true;
        }
    }
}
