/*
 * Converts unopened booster packs into pack-opening display data, one entry per pack in input
 * order. Each entry gets the pack type's art asset from PackDataModel and one reward display per
 * content item. The display uses the item's id, a hero or card type, no banner, and a rarity. Card
 * rarity comes from CardDataProvider, while heroes use R1.
 */
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Core.Utilities;
using BravoNor.Application;
using System.Collections.Generic;
using UnityEngine;
using BravoNor.Engine.Components;

namespace BravoNor.PackOpening {
    public class PackDataConverter
    {
        [Inject]
        public CardDataProvider CardDataProvider { private get; set; }
        
        [Inject]
        public PackDataModel PackDataModel { private get; set; }

        public virtual List<PackOpeningScreenConfig.PackAndRewards> ConvertUnopenedBoosterPacks(List<UnopenedBoosterPack> packs)
        {
            List<PackOpeningScreenConfig.PackAndRewards> packsAndRewards = new List<PackOpeningScreenConfig.PackAndRewards>();

            // An empty list gives an empty result. Output order matches input order.
            for (int i = 0; i < packs.Count; i++)
            {
                var pack = packs[i];
                var packAndRewards = CreatePackAndRewardsFromPackContents(pack);
                packsAndRewards.Add(packAndRewards);
            }

            return packsAndRewards;
        }

        PackOpeningScreenConfig.PackAndRewards CreatePackAndRewardsFromPackContents(UnopenedBoosterPack pack)
        {

            var packOpening = new PackOpeningScreenConfig.PackAndRewards
            {
                PackArtAsset = PackDataModel.GetArtAsset(pack.PackTypeId)
            };

            foreach (BoosterPackContents item in pack.Contents)
            {
                // Heroes keep R1 because they get no card-data lookup. A card id such as "1042" is
                // parsed to 1042 to look up its data, and that data's rarity is cast to
                // RarityValue. A non-numeric card id makes int.Parse throw FormatException.
                RarityValue rarity = RarityValue.R1;
                if (!item.IsHero)
                {
                    var cardData = CardDataProvider.GetCardData(int.Parse(item.Id));
                    rarity = (RarityValue) cardData.Rarity;
                }

                var rewardDisplay = new PackOpeningScreenConfig.PackRewardDisplay
                {
                    AssetId = item.Id,
                    Type = item.IsHero ? PackReward.RewardType.Hero : PackReward.RewardType.Card,
                    Banner = PackOpeningScreenConfig.PackRewardDisplay.BannerType.None,
                    Rarity = rarity
                };

                packOpening.Rewards.Add(rewardDisplay);
            }

            return packOpening;
        }
    }
}
