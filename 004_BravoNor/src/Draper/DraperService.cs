/*
 * Declares ad calls keyed by placement name. GetAds passes a queue of native ads to a callback.
 * Load takes attributes and a timeout in seconds and reports a bool to its callback. Show takes a
 * completion delegate.
 */
using System;
using System.Collections.Generic;
using LanroNix.DraperClient;

namespace BravoNor.Draper
{
    public interface DraperService
    { 
        void GetAds(string placementName, Dictionary<string, string> attributes, Action<Queue<DraperNativeUnityAd>> onCompletion);

        void Load(string placementName, Dictionary<string, string> attributes, Action<bool> hasLoadedCallback, int timeoutSeconds);

        void Show(ShowCompletedDelegate showCompletedDelegate);

    }
}
