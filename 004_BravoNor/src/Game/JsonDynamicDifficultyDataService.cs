/*
 * Finds the dynamic difficulty band that contains a player's Elo rating, reading the whole list of
 * bands from one fixed asset in the dynamic-difficulty folder on every call.
 */
namespace BravoNor.Game
{
    using System.Collections.Generic;
    using BravoNor.Core.Services;

    public class JsonDynamicDifficultyDataService : JsonDataService<List<DynamicDifficultyConfig>>, DynamicDifficultyDataService
    {
        public DynamicDifficultyConfig GetDifficultyConfig(int playerElo)
        {
            var levelConfigs = GetData("DefaultDynamicDifficultyAsset");

            // The first match wins and both bounds are inclusive: with bands 0–999 and 1000–1999,
            // an Elo of 1000 returns the second band, and overlapping bands resolve to the earlier
            // entry.
            foreach (var diffConfig in levelConfigs)
            {
                if (diffConfig.MinEloRange <= playerElo && playerElo <= diffConfig.MaxEloRange)
                {
                    return diffConfig;
                }
            }

            // Null when no band covers the rating.
            return null;
        }

        protected override string GetRelativePath()
        {
            return "DataAssets/DynamicDifficulty/";
        }
    }
}
