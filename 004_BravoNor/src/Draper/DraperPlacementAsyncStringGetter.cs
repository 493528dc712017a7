/*
 * Base for fetching one string from a Draper placement: a subclass names the placement, and
 * GetString requests its ads with a 15-second timeout and passes the first ad's payload to the
 * callback. The callback gets true only with a non-null payload. Failed requests, timeouts and
 * empty or null ad queues all give false and null.
 */
using BravoNor.Core.Utilities;
using System.Collections.Generic;

namespace BravoNor.Draper
{
    public abstract class DraperPlacementAsyncStringGetter : AsyncStringGetter
    {
        private const int TIMEOUT_IN_SECONDS = 15;

        [Inject]
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public HeroesDraperClient HeroesDraperClient { private get; set; }

        [Inject]
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public Engine.ChannelLogger ChannelLogger { private get; set; }

        protected abstract string GetPlacementName();

        public void GetString(System.Action<bool, string> onCompletion)
        {
            HeroesDraperClient.GetAds(GetPlacementName(),
                (getAdsSuccess, ads) =>
                {
                    ProcessLoadedAdds(getAdsSuccess, ads, onCompletion);
                }, TIMEOUT_IN_SECONDS);
        }

        private void ProcessLoadedAdds(bool getAdsSuccess, Queue<LanroNix.DraperClient.DraperNativeUnityAd> ads, System.Action<bool, string> onCompletion)
        {
            if (getAdsSuccess)
            {
                var innerText = GetStringFromFirstAd(ads);
                // A first ad whose payload is null still counts as a failed fetch.
                onCompletion(null != innerText, innerText);
            }
            else
            {
                ChannelLogger.LogWarning("DRAPER", "Get ads failed for placement: " + GetPlacementName());
                onCompletion(false, null);
            }
        }

        private string GetStringFromFirstAd(Queue<LanroNix.DraperClient.DraperNativeUnityAd> ads)
        {
            if (null == ads || ads.Count == 0)
            {
                ChannelLogger.LogDebug("DRAPER", "No ads returned for placement: " + GetPlacementName());
                return null;
            }
            // Peek leaves the ad in the queue, and any ads after the first are ignored.
            var ad = ads.Peek();
            return ad.GetPayload();
        }
    }
}
