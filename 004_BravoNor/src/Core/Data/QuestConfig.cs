using System.Collections.Generic;
using BravoNor.Engine;

namespace BravoNor.Core.Data
{
    /// <summary>
    /// A quest as shipped in DataAssets/Quests: its texts, reward tier, the factions it concerns and
    /// the events that complete it.
    /// </summary>
    public class QuestConfig
    {
        public string QuestId;
        public string Title;
        public string Description;
        public int RewardTier;
        public FactionType RelevantFactions;
        public List<QuestEventConfig> QuestEvents = new List<QuestEventConfig>();
    }
}
