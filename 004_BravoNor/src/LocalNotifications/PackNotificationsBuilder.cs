/*
 * Produces pack notes from the current store offers. Each offer whose promotion has a config key
 * gets a PackAvailable note based on today and, when the offer expires, a PackExpiring note based
 * on the local date of expiry. Nothing is produced if the "packs" campaign is squelched or there
 * are no offers, and individual keys can be squelched too.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BravoNor.Store;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.LocalNotifications
{
    public class PackNotificationsBuilder : LocalNotificationBuilder
    {
        public const string PACK_AVAILABLE_SUFFIX = "_AVAIL";
        public const string PACK_EXPIRE_SUFFIX = "_EXPIRE";

	public const string PACK_CAMPAIGN_ID = "packs";

        [Inject]
        public StoreOffersHolder StoreOffersHolder { private get; set; }

        [Inject]
        public LocalNoteSquelcher LocalNoteSquelcher { private get; set; }

        [Inject]
        public DateTimeFactory DateTimeFactory { private get; set; }

        public override List<LocalNoteDetails> GetAllPendingNotifications()
        {
            var pendingNotes = new List<LocalNoteDetails>();
            if (LocalNoteSquelcher.IsSquelched(PACK_CAMPAIGN_ID))
            {
                return pendingNotes;
            }
            if(StoreOffersHolder.GetStoreOffers() == null)
            {
                return pendingNotes;
            }
	    LocalNotificationsConfig.LocalNoteEntry entry;

            foreach (IList<StoreOffer> offersByPlacement in StoreOffersHolder.GetStoreOffers().OffersByPlacement.Values)
            {
                foreach (StoreOffer offer in offersByPlacement)
                {
                    // Offers without a promotion or without a config key never produce notes.
                    if (offer.Promotion == null || String.IsNullOrEmpty(offer.Promotion.LocalNoteConfigKey))
                    {
                        continue;
                    }
			string configKey = offer.Promotion.LocalNoteConfigKey;

                    if (LocalNoteSquelcher.IsSquelched(configKey))
                    {
                        continue;
                    }

                    // Both lookups use the same config key, so they return the same stored entry.
                    // Each lookup applies its own category's defaults to that entry unless the
                    // entry overrides them.
                    entry = Config.ConfigForKey(configKey, LocalNotificationManager.NotificationCategory.PackAvailable);
                    if (entry != null)
                    {
                        // The text key is written onto the stored entry; for example, a loc key of
                        // "X" becomes "X_AVAIL".
                        entry.TextLocKey = offer.Promotion.LocalNoteLocKey + PACK_AVAILABLE_SUFFIX;
                        // The base time is local midnight today.
                        pendingNotes.Add(GetNoteDetails(entry, DateTimeFactory.UtcNow().ToLocalTime().Date));
                    }

                    entry = Config.ConfigForKey(configKey, LocalNotificationManager.NotificationCategory.PackExpiring);
                    if (entry != null)
                    {
                        entry.TextLocKey = offer.Promotion.LocalNoteLocKey + PACK_EXPIRE_SUFFIX;
                        // An offer without an expiration produces no expiring note.
                        if (offer.Expiration != null)
                        {
                            pendingNotes.Add(GetNoteDetails(entry, ((DateTime)offer.Expiration).ToLocalTime().Date));
                        }
                    }
                }
            }

            return pendingNotes;
        }
    }
}
