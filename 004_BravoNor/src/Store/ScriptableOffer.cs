/*
 * Base editor asset for store offers; ToOffer turns its authoring data into a runtime Offer. The
 * protected ToOffer fills every shared field: text goes through the LocalizationMapper, colors
 * become null when their Use flag is off, and the expiration is worked out from the user's install
 * time. Subclasses create their own Offer subtype and call the protected overload before adding
 * their own fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BravoNor.Utilities;

namespace BravoNor.Store {
    public class ScriptableOffer : ScriptableObject {
        // =====================================================================
        // Public Fields
        // =====================================================================
        public OfferExpirationType ExpirationType;
        /// <summary>
        /// Read according to ExpirationType: an absolute moment for FixedTime, or an offset from
        /// the default DateTime for FromUserInstall.
        /// </summary>
        public DateTime Expiration;

        public string Heading;

        public bool UseHeadingColor;
        public Color HeadingColor;

        public bool UseBackgroundColor;
        public Color BackgroundColor;

        public string Image;
        public List<ImageAdornment> ImageAdornments;

        public string SpecialOfferText;
        public string Description;
        public bool IsTutorial;

        public Promo Promo;

        public string HeroRequired;

        public override string ToString() {
            return string.Format("Heading: {0}, " +
                                    "HeadingColor: {1}, " +
                                    "BackgroundColor: {2}, " +
                                    "Image: {3}, " +
                                    "ImageAdornments: {4}, " +
                                    "Expiration: {5}, " +
                                    "SpecialOfferText: {6}, " +
                                    "Description: {7}, " +
                                    "IsTutorial: {8}, " +
                                    "Promo: {9}, " +
                                    "HeroRequired: {10}",
                Heading, HeadingColor, BackgroundColor, Image, ImageAdornments, Expiration, SpecialOfferText, 
                Description, IsTutorial, Promo, HeroRequired);
        }

        DateTime? ToExpirationTime(DateTime userInstallDateTime) {
            if (ExpirationType == OfferExpirationType.FromUserInstall) {
                // Subtracting the default DateTime turns Expiration into a duration, so an
                // Expiration three days past that default gives an offer that expires three days
                // after install.
                TimeSpan difference = Expiration - new DateTime();
                return userInstallDateTime + difference;
            }

            if (ExpirationType == OfferExpirationType.FixedTime) {
                return Expiration;
            }

            // Any other expiration type leaves the offer with no expiration.
            return null;
        }

        Promo GetPromo(LocalizationMapper locMapper) {
            // An empty or null Id means no promo, so the offer gets null.
            if (string.IsNullOrEmpty(Promo.Id)) {
                return null;
            }

            // Id receives the translated text while LocalNoteId keeps the untranslated key;
            // Duration and LocalNoteLocKey are copied unchanged.
            return new Promo {
                Id = locMapper.TranslateString(Promo.Id),
                Duration = Promo.Duration,
                LocalNoteId = Promo.Id,
                LocalNoteLocKey = Promo.LocalNoteLocKey
            };
        }

        protected void ToOffer(Offer inOffer, DateTime userInstallDateTime, LocalizationMapper locMapper) {
            // Empty heading text becomes null instead of being passed to the translator;
            // SpecialOfferText and Description follow the same rule.
            inOffer.Heading = string.IsNullOrEmpty(Heading) ? null : locMapper.TranslateString(Heading);
            // The cast to Color? lets the conditional mix a color with null, so an unchecked Use
            // flag yields no color.
            inOffer.HeadingColor = UseHeadingColor ? HeadingColor : (Color?) null;
            inOffer.BackgroundColor = UseBackgroundColor ? BackgroundColor : (Color?)null;
            inOffer.Image = Image;
            inOffer.ImageAdornments = new List<ImageAdornment>();
            // Adornment text is always translated, unlike the optional fields, and each adornment
            // is copied into a new list.
            for (int i = 0; i < ImageAdornments.Count; ++i) {
                ImageAdornment imageAdornment = new ImageAdornment {
                    Type = ImageAdornments[i].Type,
                    Text = locMapper.TranslateString(ImageAdornments[i].Text)
                };

                inOffer.ImageAdornments.Add(imageAdornment);
            }
            inOffer.Expiration = ToExpirationTime(userInstallDateTime);
            inOffer.SpecialOfferText = string.IsNullOrEmpty(SpecialOfferText) ? null : locMapper.TranslateString(SpecialOfferText);
            inOffer.Description = string.IsNullOrEmpty(Description) ? null : locMapper.TranslateString(Description);
            inOffer.IsTutorial = IsTutorial;
            inOffer.Promo = GetPromo(locMapper);
            inOffer.HeroRequired = HeroRequired;
        }

        public virtual Offer ToOffer(DateTime userInstallDateTime, LocalizationMapper locMapper) {
            var result = new Offer();
            ToOffer(result, userInstallDateTime, locMapper);
            return result;
        }
        // =====================================================================
    }
}
