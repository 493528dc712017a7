/*
 * Caches the latest StoreOffers and schedules their expiry. Each SetStoreOffers cancels the
 * previous timer and starts a coroutine on IRoutineRunner. The coroutine waits until the earlier
 * of the soonest bannered offer expiration and a GATS-configured maximum cache time. When the wait
 * ends, it dispatches ForceStoreCacheInvalidationSignal, which StoreBinder routes to
 * StoreOfferCacheInvalidator and so back to Invalidate here, then dispatches
 * RequestStoreContentSignal to fetch fresh content. Invalidate only drops the cached offers and
 * leaves any scheduled coroutine running.
 */
using System;
using BravoNor.Common;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Utilities;
using BravoNor.NetworkRequest;
using BravoNor.Quests;
using BravoNor.Utilities;
using UnityEngine;
using BravoNor.Purchasing;

namespace BravoNor.Store
{
    public class StoreOffersHolder : Invalidatable
    {
        public const string MAX_STORE_OFFERS_CACHE_TIME_IN_MINUTES_GATS_KEY = "MAX_STORE_OFFERS_CACHE_TIME_IN_MINUTES";
        /// <summary>
        /// Fallback used when GATS has no value for the key; a configured value below 1 turns the
        /// cap off.
        /// </summary>
        private const int DEFAULT_CACHE_TIME_IN_MINUTES = 20;

        [Inject]
        public IRoutineRunner RoutineRunner { private get; set; }

        [Inject]
        public ForceStoreCacheInvalidationSignal ForceStoreCacheInvalidationSignal { private get; set; }

        [Inject]
        public RequestStoreContentSignal RequestStoreContentSignal { private get; set; }

        [Inject]
        public GatsClientInterface GatsClient { private get; set; }

        [Inject]
        public DateTimeFactory DateTimeFactory { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        private StoreOffers StoreOffers;

        protected DateTime? NextCacheInvalidation;
        protected System.Collections.IEnumerator ScheduledCacheInvalidation;

        public void SetStoreOffers(StoreOffers storeOffers)
        {
            StoreOffers = storeOffers;

            // Re-arms the timer on every set, measured from the new offers; a coroutine is started
            // only after the previous one is stopped, so at most one is pending.
            UpdateExpirationTimer();
        }

        public virtual StoreOffers GetStoreOffers()
        {
            return StoreOffers;
        }

        public void Invalidate()
        {
            StoreOffers = null;
        }

        private void UpdateExpirationTimer()
        {
            CancelAnyScheduledCacheInvalidation();
            ScheduleNextExpiration();
        }

        private void CancelAnyScheduledCacheInvalidation()
        {
            if (null == ScheduledCacheInvalidation)
            {
                return;
            }
            ChannelLogger.LogDebug("MTX", "Cancelling scheduled invalidation");
            RoutineRunner.StopCoroutine(ScheduledCacheInvalidation);
        }

        private void ScheduleNextExpiration()
        {
            NextCacheInvalidation = CalculateNextCacheExpiration();
            ChannelLogger.LogDebug("MTX", $"Next store offers invalidation:{NextCacheInvalidation}");

            if (!NextCacheInvalidation.HasValue)
            {
                return;
            }
            ScheduledCacheInvalidation = InvalidateWhenCacheExpires();
            RoutineRunner.StartCoroutine(ScheduledCacheInvalidation);
        }

        private DateTime? CalculateNextCacheExpiration()
        {
            int maxCacheTimeMinutes = GatsClient.GetIntegerProperty(MAX_STORE_OFFERS_CACHE_TIME_IN_MINUTES_GATS_KEY, DEFAULT_CACHE_TIME_IN_MINUTES);
            DateTime? maxCacheExpiration = maxCacheTimeMinutes < 1 ? default(DateTime?) : DateTimeFactory.UtcNow().AddMinutes(maxCacheTimeMinutes);
            // Dereferences StoreOffers, so SetStoreOffers must not be given null.
            DateTime? nextOfferExpiration = StoreOffers.GetSoonestExpirationWithBanner();

            ChannelLogger.LogDebug("MTX", $"Calculating store offers invalidation. nextOfferExpiration: {nextOfferExpiration}, maxCacheExpiration: {maxCacheExpiration}");

            if (!nextOfferExpiration.HasValue && !maxCacheExpiration.HasValue)
            {
                return null;
            }

            // Example: a 20-minute cap computed at 12:00 gives 12:20. A bannered offer expiring at
            // 12:05 wins, so 12:05 is returned. With no bannered offer, 12:20 is returned, and
            // with the cap off and no offer, nothing is scheduled.
            nextOfferExpiration = nextOfferExpiration.HasValue ? nextOfferExpiration : maxCacheExpiration;

            if (!maxCacheExpiration.HasValue)
            {
                return nextOfferExpiration;
            }
            return DateTime.Compare(maxCacheExpiration.Value, nextOfferExpiration.Value) < 0 ? maxCacheExpiration : nextOfferExpiration.Value;
        }

        private System.Collections.IEnumerator InvalidateWhenCacheExpires()
        {
            if (!NextCacheInvalidation.HasValue)
            {
                ChannelLogger.LogWarning("MTX", "Next cache invalidation has no value in invalidation coroutine");
                yield break;
            }

            // Converts the absolute time to a delay against the current clock; a time already past
            // gives a zero or negative wait, which ends on the next resume.
            yield return new WaitForSeconds((float)NextCacheInvalidation.Value.Subtract(DateTime.UtcNow).TotalSeconds);

            ChannelLogger.LogDebug("MTX", "Invalidating store offers cache");
            // Invalidation is dispatched before the content request, so the cached offers are
            // already cleared when the request's commands run.
            ForceStoreCacheInvalidationSignal.Dispatch();

            ChannelLogger.LogDebug("MTX", "Requesting store offers");
            RequestStoreContentSignal.Dispatch();
        }
    }
}
