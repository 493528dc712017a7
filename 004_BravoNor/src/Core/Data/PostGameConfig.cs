using System.Collections.Generic;

namespace BravoNor.Core.Data
{
    /// <summary>
    /// What a node gives after the match: reward packs, silver for a win or a loss, and the
    /// narrative shown.
    /// </summary>
    public class PostGameConfig
    {
        public string RewardPackId;
        public List<string> RewardPackIds = new List<string>();
        public string Narrative;
        public int Silver;
        public int SilverForLoss;
    }
}
