/*
 * Adapts the DraperBase object to the game's DraperService interface by forwarding each call
 * unchanged. The initializer command creates it once the library's static base exists and hands it
 * to the service holder.
 */
using LanroNix.DraperClient;
using System;
using System.Collections.Generic;

namespace BravoNor.Draper
{
    public class DraperBaseWrapper : DraperService
	{
	    public DraperBase DraperBase { private get; set; }

        public void GetAds(string placementName, Dictionary<string, string> attributes, Action<Queue<DraperNativeUnityAd>> onCompletion)
		{
			DraperBase.GetAds(placementName, attributes, onCompletion);
		}

        public void Load(string placementName, Dictionary<string, string> attributes, Action<bool> hasLoadedCallback, int timeoutSeconds)
        {
            DraperBase.Load(placementName, attributes, hasLoadedCallback, timeoutSeconds);
        }

        public void Show(ShowCompletedDelegate showCompletedDelegate)
		{
			DraperBase.Show(showCompletedDelegate);
		}
	}
}
