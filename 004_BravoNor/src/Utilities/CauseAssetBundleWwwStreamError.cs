/*
 * Two debug nodes that start a remote download with Unity's WWW, record its URL in the request
 * tracker and read the bytes without waiting for the download to finish. The synchronous node does
 * this inside the click handler. The async node schedules a coroutine that does the same work. In
 * both, the WWW is disposed when its using block ends.
 */
using System.Collections;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Engine;
using UnityEngine;

namespace BravoNor.Utilities
{
    public class CauseAssetBundleWwwStreamError : ActionableEntryNode
    {
        public CauseAssetBundleWwwStreamError(ILastWwwRequestTracker wwwRequestTracker, ChannelLogger channelLogger)
            : base()
        {
            WwwTracker = wwwRequestTracker;
            ChannelLogger = channelLogger;
        }

        public override void HandleClicked()
        {
            using (WWW www = new WWW("http://download.thinkbroadband.com/512MB.zip"))
            {
                ChannelLogger.LogDebug("COMMANDS", "Setting WwwTracker.LastWwwRequestUrl to http://download.thinkbroadband.com/512MB.zip");
                // The tracker is updated before the bytes are read, so it already holds this URL
                // if the read fails.
                WwwTracker.LastWwwRequestUrl = "http://download.thinkbroadband.com/512MB.zip";

                // No yield or isDone check comes before this read, so the bytes are taken straight
                // after the request starts, and the result is discarded.
                byte[] bundle = www.bytes;
            }
        }

        readonly ChannelLogger ChannelLogger;
        readonly ILastWwwRequestTracker WwwTracker;
    }

    public class CauseAssetBundleWwwStreamErrorAsync : ActionableEntryNode
    {
        public CauseAssetBundleWwwStreamErrorAsync(AsyncScheduler asyncScheduler, ILastWwwRequestTracker wwwRequestTracker, ChannelLogger channelLogger)
            : base()
        {
            Scheduler = asyncScheduler;
            WwwTracker = wwwRequestTracker;
            ChannelLogger = channelLogger;
        }

        public override void HandleClicked()
        {
            Scheduler.ScheduleCoroutine(DownloadCoroutine());
        }

        IEnumerator DownloadCoroutine()
        {
            using (WWW www = new WWW("http://download.thinkbroadband.com/512MB.zip"))
            {
                ChannelLogger.LogDebug("COMMANDS", "Setting WwwTracker.LastWwwRequestUrl to http://download.thinkbroadband.com/512MB.zip");
                WwwTracker.LastWwwRequestUrl = "http://download.thinkbroadband.com/512MB.zip";

                byte[] bundleAccessedTooSoon = www.bytes;
            }

            // The coroutine has no earlier yield, so all of its work runs in the first step after
            // the scheduler starts it.
            yield break;
        }

        readonly AsyncScheduler Scheduler;
        readonly ILastWwwRequestTracker WwwTracker;
        readonly ChannelLogger ChannelLogger;
    }
}
