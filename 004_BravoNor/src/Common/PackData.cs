using System;
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Common
{
    [Serializable]
    public class PackReward
    {
        public enum RewardType
        {
            Hero,
            Card
        };
        public RewardType Type;
        /// <summary>
        /// An empty Id marks an unset reward.
        /// </summary>
        public string Id = string.Empty;
    }

    public class PackAsset : ScriptableObject
    {
        public string PackTypeId;
        public List<PackReward> Rewards;

        // This will allow the asset to only ever contain the exact number of rewards as assumed by the client
        private PackAsset()
        {
            Rewards = new List<PackReward>
            {
                new PackReward(),
                new PackReward(),
                new PackReward()
            };
        }
    }
}
