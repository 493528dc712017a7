using System.Collections.Generic;

namespace BravoNor.Core.Services
{
    /// <summary>
    /// The difficulty band chosen for each computer player of the match, by player id.
    /// </summary>
    public class DynamicDifficultyConfigMap
    {
        private readonly Dictionary<string, DynamicDifficultyConfig> Configs = new Dictionary<string, DynamicDifficultyConfig>();

        public void SetConfigForPlayer(string playerId, DynamicDifficultyConfig config)
        {
            Configs[playerId] = config;
        }

        /// <summary>
        /// Null for a player without a band.
        /// </summary>
        public DynamicDifficultyConfig GetConfigForPlayer(string playerId)
        {
            DynamicDifficultyConfig config;
            Configs.TryGetValue(playerId, out config);
            return config;
        }
    }
}
