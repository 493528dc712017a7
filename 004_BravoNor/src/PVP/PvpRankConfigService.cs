/*
 * Loads the PvP tier list from the "PvpRankConfig" JSON data under "DataAssets/Pvp/" and wraps it
 * in a PvpRankConfig. That object is built on first request and cached for all later calls.
 */
using System.Collections.Generic;
using BravoNor.Core.Data;
using BravoNor.Game;

namespace BravoNor.PVP
{
    public class PvpRankConfigService : JsonDataService<List<PvpTierConfig>>
    {
        private PvpRankConfig Config;
        
        public virtual PvpRankConfig GetConfig()
        {
            // Lazy load: the first call reads and builds the config, and every later call returns
            // the same instance.
            if(Config == null)
            {
                List<PvpTierConfig> configs = GetData("PvpRankConfig");
                Config = new PvpRankConfig(configs); 
            }

            return Config;
        }

        protected override string GetRelativePath()
        {
            return "DataAssets/Pvp/";
        }
    }
}
