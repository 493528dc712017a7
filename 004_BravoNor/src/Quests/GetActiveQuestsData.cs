/*
 * Carries a quest count cap and string-keyed game state values as plain public fields.
 */
namespace BravoNor.Quests
{
    using System.Collections.Generic;

    public class GetActiveQuestsData
    {
        public int maxQuests;
        public Dictionary<string, string> gameState;
    }
}
