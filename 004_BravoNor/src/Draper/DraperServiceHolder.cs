/*
 * Serves as the injected DraperService from startup and forwards to the real service once the
 * initializer command sets it. Until then each call only logs a warning and its callback is never
 * invoked, so callers depend on their own timeouts.
 */
using LanroNix.DraperClient;
using System;
using System.Collections.Generic;

namespace BravoNor.Draper
{
    public class DraperServiceHolder : DraperService
	{
        [Inject]
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public Engine.ChannelLogger ChannelLogger { private get; set; }

        /// <summary>
        /// Null until the initializer command stores the wrapper, which is why every method checks
        /// it first.
        /// </summary>
        public DraperService DraperService { private get; set; }

        public void GetAds(string placementName, Dictionary<string, string> attributes, Action<Queue<DraperNativeUnityAd>> onCompletion)
	    {
	        if (null != DraperService)
	        {
	            DraperService.GetAds(placementName, attributes, onCompletion);
	        }
            else
            {
                ChannelLogger.LogWarning("DRAPER", $"GetAds called before Draper initialized for placementName:{placementName}");
            }
    	}

        public void Load(string placementName, Dictionary<string, string> attributes, Action<bool> hasLoadedCallback, int timeoutSeconds)
        {
            if (null != DraperService)
	        {
                // Only Load catches exceptions. It reports them as a failed load through the
                // callback, so a throwing library call does not escape and the caller still hears
                // back.
                try
                {
                    DraperService.Load(placementName, attributes, hasLoadedCallback, timeoutSeconds);
                }
                catch (Exception e)
                {
                    ChannelLogger.LogError("DRAPER", $"Exception trying to load placement: {placementName}. Exception: {e}");
                    hasLoadedCallback(false);
                }
	        }
            else
            {
                ChannelLogger.LogWarning("DRAPER", $"Load called before Draper initialized for placementName:{placementName}");
            }
        }

        public void Show(ShowCompletedDelegate showCompletedDelegate)
	    {
	        if (null != DraperService)
	        {
	            DraperService.Show(showCompletedDelegate);
	        }
            else
            {
                ChannelLogger.LogWarning("DRAPER", "Show called before Draper initialized");
            }
        }
	}
}
