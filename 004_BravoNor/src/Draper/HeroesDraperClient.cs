/*
 * Declares a client over the same ad types. Its GetAds callback receives a success flag plus the
 * ad queue and takes a timeout. Load takes only a placement and a bool callback.
 */
using System;
using System.Collections.Generic;
using LanroNix.DraperClient;

namespace BravoNor.Draper
{
    public interface HeroesDraperClient
    {
        void GetAds(string placementName, Action<bool, Queue<DraperNativeUnityAd>> onCompletion, int timeoutInSeconds);

        void Load(string placementName, Action<bool> onLoaded);

        void ShowInterstitial(ShowCompletedDelegate adFinishedCallbackTrueArgMeansAdWasClicked);
    }
}
