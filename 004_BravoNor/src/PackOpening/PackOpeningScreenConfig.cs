/*
 * Carries the input for a pack-opening screen: packs with their art asset, id and rewards, plus a
 * completion callback and an overlay flag. Because this is a struct, copies share the same Packs
 * list.
 */
using System;
using System.Collections.Generic;
using BravoNor.Common;
using RarityValue = BravoNor.Engine.Components.RarityValue;

namespace BravoNor.PackOpening
{
    public struct PackOpeningScreenConfig
    {
        public List<PackAndRewards> Packs;
        public Action OnComplete;
        public bool ShowAsOverlay;

        public class PackAndRewards
        {
            public string PackArtAsset;
            public string PackId;
            public List<PackRewardDisplay> Rewards = new List<PackRewardDisplay>();
        }

        public class PackRewardDisplay
        {
            public enum BannerType
            {
                None,
                New,
                Rare,
                Dupe
            }

            public PackReward.RewardType Type;
            public RarityValue Rarity = RarityValue.R1;
            public BannerType Banner = BannerType.None;

            /// <summary>
            /// The mediator parses this as an Int32 for card rewards and passes it unchanged as a
            /// hero id for hero rewards.
            /// </summary>
            public string AssetId;
        }
    }
}
