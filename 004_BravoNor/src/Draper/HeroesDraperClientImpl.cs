/*
 * Issues Draper requests, building a fresh set of attributes for each one. GetAds turns the
 * service's callback into a polled coroutine with a timeout, while Load and ShowInterstitial pass
 * straight through to the service. Every request is logged with its attributes sorted by key.
 */
using LanroNix.DraperClient;
using LanroNix.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Utilities;
using BravoNor.Draper;
using BravoNor.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace BravoNor.Draper
{
    public class HeroesDraperClientImpl : HeroesDraperClient
	{
        [Inject]
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public DraperService DraperService { private get; set; }

	    [Inject]
	    // ReSharper disable once UnusedAutoPropertyAccessor.Global
	    public DraperAttributesBuilderInterface AttributesBuilder { private get; set; }

        [Inject]
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public TimerFactory TimerFactory { private get; set; }

        [Inject]
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public IRoutineRunner RoutineRunner { private get; set; }

        [Inject]
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public Engine.ChannelLogger ChannelLogger { private get; set; }

        /// <summary>
        /// The attributes are built once here and used both for the request and for its log entry.
        /// </summary>
        public void GetAds(string placementName, Action<bool, Queue<DraperNativeUnityAd>> onCompletion, int timeoutInSeconds)
        {
            var attributes = AttributesBuilder.BuildCurrentAttributes();
            LogDraperRequest("GetAds", placementName, attributes);
            var timer = TimerFactory.GetTimer();
            timer.Start(timeoutInSeconds);
            RoutineRunner.StartCoroutine(DoGetAds(placementName, onCompletion, attributes, timer));
        }

		private void GetAds(string placementName, Dictionary<string, string> attributes, Action<Queue<DraperNativeUnityAd>> onCompletion)
		{
			DraperService.GetAds(placementName, attributes, onCompletion);
		}

        private IEnumerator DoGetAds(string placementName, Action<bool, Queue<DraperNativeUnityAd>> onCompletion,
            Dictionary<string, string> attributes, ITimer timer)
        {
            var done = false;
            Queue<DraperNativeUnityAd> adQueue = null;
            // The service callback only stores the queue and the coroutine reports it, so
            // onCompletion is called at most once and from the coroutine rather than from the
            // service.
            GetAds(placementName, attributes, (Queue<DraperNativeUnityAd> ads) => { adQueue = ads; });
            // Checks every 0.1 seconds, and a queue already set on the first pass completes at
            // once. With a 15-second timeout and no reply, the loop waits about 150 times before
            // reporting failure. A reply arriving after the timeout is dropped because the loop
            // has ended, and a null queue from the service looks the same as no reply.
            while(!done)
            {
                if (null != adQueue)
                {
                    done = true;
                    // The success message is built inside a lambda, so the ad list is formatted
                    // only when the logger calls it.
                    ChannelLogger.LogVerbose("DRAPER", () => LogDraperSuccess(placementName, adQueue));
                    onCompletion(true, adQueue);
                }
                else if (timer.TimeoutExceeded())
                {
                    done = true;
                    ChannelLogger.LogWarning("DRAPER", "DoGetAds timed out for placement: " + placementName);
                    onCompletion(false, null);
                }
                else
                {
                    yield return new WaitForSeconds(.1f);
                }
            }
        }

        private string LogDraperSuccess(string placementName, Queue<DraperNativeUnityAd> adQueue)
        {
            var logMessageBuilder = new StringBuilder("Draper response for ").Append(placementName).Append("\n");
            var ads = adQueue.ToArray();
            foreach (var ad in ads)
            {
                logMessageBuilder.AppendFormat("ad with clickTrackUrl:{0}\n{1}", ad.installTrackUrl, ad.GetPayload());
            }
            return logMessageBuilder.ToString();
        }

        public void Load(string placementName, Action<bool> onLoaded)
        {
            var attributes = AttributesBuilder.BuildCurrentAttributes();
            LogDraperRequest("Load", placementName, attributes);
            // Load hands a fixed 10-second timeout to the service instead of using the coroutine
            // polling that GetAds uses.
            DraperService.Load(placementName, attributes, onLoaded, 10);
        }

        public void ShowInterstitial(ShowCompletedDelegate adFinishedCallbackTrueArgMeansAdWasClicked)
        {
            // A null callback is replaced by an empty delegate, so the service always receives one
            // to invoke.
            DraperService.Show(adFinishedCallbackTrueArgMeansAdWasClicked ?? delegate { });
        }

        private void LogDraperRequest(string methodName, string placementName, Dictionary<string, string> attributes)
        {
            ChannelLogger.LogDebug("DRAPER", () =>
                {
                    // The attributes are copied into a sorted dictionary so the log lists them in
                    // key order, whatever the order of the source dictionary.
                    var attributesSorted = new SortedDictionary<string, object>();
                    foreach (var attribute in attributes)
                    {
                        attributesSorted.Add(attribute.Key, attribute.Value);
                    }

                    var logMessageBuilder = new StringBuilder("Draper.").Append(methodName).AppendLine()
                        .Append("  placement: ").Append(placementName).AppendLine()
                        .Append("  attributes:").AppendLine();
                    foreach (var keyValuePair in attributesSorted)
                    {
                        logMessageBuilder.Append("    ").Append(keyValuePair.Key)
                            .Append(": ").Append(keyValuePair.Value)
                            .AppendLine();
                    }

                    return logMessageBuilder.ToString();
                });
        }
    }
}
