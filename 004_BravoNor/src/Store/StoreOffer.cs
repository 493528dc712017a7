/*
 * Describes store offers as plain data objects. StoreOffer holds the display fields shared by
 * every offer and requires subclasses to report their SKU ids. SingleSkuStoreOfferData adds one
 * price and SKU id, and PackStoreComboOfferData extends it with a second SKU, so a combo is also a
 * single-SKU offer and type checks must test the combo class first. Each ToString builds on
 * base.ToString, so a combo's text lists the fields of all three levels.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ValidationAndParsing;

namespace BravoNor.Store
{
    public abstract class StoreOffer
    {
        public string Type;
        public string ImageName;
        public string Heading;
        public Color? HeadingColor;
        public Color? BackgroundColor;
        public string Name;
        public string Description;
        public bool ShowAngledBanner;
        public string AngledBannerText;
        public bool AngledBannerIsExpiration;
        /// <summary>
        /// Nullable, unlike Promotion.Expiration, which is a plain DateTime.
        /// </summary>
        public DateTime? Expiration;
        public string SpecialOfferText;
        public string SmallAdornmentText;
        public bool IsTutorial;
        public Promotion Promotion;
        public string HeroRequired;

        public abstract List<string> GetAllPlatformSkuIdsInOffer();

        public override string ToString()
        {
            return string.Format(
                "Type: {0}, ImageName: {1}, Heading: {2}, HeadingColor: {3}, BackgroundColor: {4}, Name: {5}, Description: {6}, ShowAngledBanner: {7}, AngledBannerText: {8}, AngledBannerIsExpiration: {9}, Expiration: {10}, SpecialOfferText: {11}, SmallAdornmentText: {12}, IsTutorial: {13}, Promotion: {14}, HeroRequired: {15}",
                Type,
                ImageName,
                Heading,
                HeadingColor,
                BackgroundColor,
                Name,
                Description,
                ShowAngledBanner,
                AngledBannerText,
                AngledBannerIsExpiration,
                Expiration,
                SpecialOfferText,
                SmallAdornmentText,
                IsTutorial,
                Promotion,
                HeroRequired);
        }
    }

    public class Promotion
    {
        public string Id;
        public string LocalNoteConfigKey;
        public string LocalNoteLocKey;
        public DateTime Expiration;
        public bool HasStarted;

        public override string ToString()
        {
            return string.Format(
                "Id: {0}, LocalNoteConfigKey: {1}, LocalNoteLocKey: {2}, Expiration: {3}, HasStarted: {4}",
                Id,
                LocalNoteConfigKey,
                LocalNoteLocKey,
                Expiration,
                HasStarted);
        }
    }

    public class SingleSkuStoreOfferData : StoreOffer
    {
        public string Price;
        public string SkuId;

        /// <summary>
        /// Builds a new list on each call holding just SkuId, which is added even when it is null.
        /// </summary>
        public override List<string> GetAllPlatformSkuIdsInOffer()
        {
            List<string> allSkus = new List<string>();
            allSkus.Add(SkuId);
            return allSkus;
        }

        public override string ToString()
        {
            return string.Format("{0}, Price: {1}, SkuId: {2}", base.ToString(), Price, SkuId);
        }
    }

    public class PackStoreComboOfferData : SingleSkuStoreOfferData
    {
        public string Sku2Id;
        public string Sku2Price;
        public string Sku2Name;

        /// <summary>
        /// Replaces the base result rather than appending to it: a new two-entry list in the order
        /// SkuId then Sku2Id, with no de-duplication if both ids match.
        /// </summary>
        public override List<string> GetAllPlatformSkuIdsInOffer()
        {
            List<string> allSkus = new List<string>();
            allSkus.Add(SkuId);
            allSkus.Add(Sku2Id);
            return allSkus;
        }

        public override string ToString()
        {
            // base.ToString here is the single-SKU version, so the output is the StoreOffer
            // fields, then Price and SkuId, then the three second-SKU fields.
            return string.Format("{0}, Sku2Id: {1}, Sku2Price: {2}, Sku2Name: {3}", base.ToString(), Sku2Id, Sku2Price, Sku2Name);
        }
    }
}
