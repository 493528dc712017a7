/*
 * Plain data types that describe store offers. The base Offer holds the presentation fields, and
 * three subclasses add what is being sold: one SKU, a list of SKU ids and names, or a nested list
 * of further offers. Each ToString builds on the base output, so a log line shows the whole offer.
 * The exception type carries only a message.
 */
using System;
using System.Collections.Generic;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.Store
{
    public class Offer
    {
        public string Heading;

        /// <summary>
        /// Nullable so that "no colour given" is kept apart from every real colour; when null,
        /// string.Format prints it as an empty string.
        /// </summary>
        public Color? HeadingColor;

        public Color? BackgroundColor;

        public string Image;

        public IList<ImageAdornment> ImageAdornments;

        public DateTime? Expiration;

        public string SpecialOfferText;

        public string Description;

        public bool IsTutorial;

        public Promo Promo;

        public string HeroRequired;

        public override string ToString()
        {
            // Promo sits inside brackets because its own ToString is comma separated, and the
            // brackets keep its fields apart from the offer's fields.
            return string.Format("Heading: {0}, HeadingColor: {1}, BackgroundColor: {2}, "
                + "Image: {3}, ImageAdornments: {4}, Expiration: {5}, "
                + "SpecialOfferText: {6}, Description: {7}, IsTutorial: {8}, Promo: [{9}], HeroRequired: {10}",
                Heading, HeadingColor, BackgroundColor, Image, ImageAdornments, Expiration,
                SpecialOfferText, Description, IsTutorial, Promo, HeroRequired
            );
        }
    }

    [Serializable]
    public class ImageAdornment
    {
        public string Type;

        public string Text;

        public override string ToString()
        {
            return string.Format("Type: {0}, Text: {1}", Type, Text);
        }
    }

    [Serializable]
    public class Promo
    {
        public string Id;

        public EditorTimeSpan Duration;

        public string LocalNoteId;

        public string LocalNoteLocKey;

        public override string ToString()
        {
            return string.Format("Id: {0}, Duration: {1}, LocalNoteId: {2}, LocalNoteLocKey: {3}",
                Id, Duration, LocalNoteId, LocalNoteLocKey
            );
        }
    }

    public class SkuOffer : Offer
    {
        public string SkuId;

        public override string ToString()
        {
            // The base fields come first, so subclass output extends the base format and never
            // replaces it.
            return string.Format("{0}, SkuId: {1}", base.ToString(), SkuId);
        }
    }

    public class ChoiceOffer : Offer
    {
        public IList<string> SkuIds;

        public IList<string> SkuNames;

        public override string ToString()
        {
            return string.Format("{0}, SkuIds: {1}, SkuNames: {2}", base.ToString(), SkuIds, SkuNames);
        }
    }

    public class FirstEligibleOffer : Offer
    {
        /// <summary>
        /// Entries are typed as the base Offer, so they can be any subtype, including another
        /// FirstEligibleOffer.
        /// </summary>
        public IList<Offer> Offers;

        public override string ToString()
        {
            return string.Format("{0}, Offers: {1}", base.ToString(), Offers);
        }
    }

    public class TargetedOffersServiceException : Exception
    {
        public TargetedOffersServiceException(string message) : base(message)
        {

        }
    }
}
