/*
 * Turns the injected asset bundle download event into a Patch metric. Each event field is written
 * into the base payload through the indexer, which overwrites any base key of the same name. The
 * payload is then sent.
 */
using System.Collections;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.CopernicusEvents;

namespace BravoNor.CopernicusEvents
{
    public class SendCopernicusAssetBundleDownloadEventCommand : HeroesCommand
    {
        [Inject]
        public CopernicusAssetBundleDownloadEvent CopernicusAssetBundleDownloadEvent { private get; set; }
        [Inject]
        public CopernicusClient CopernicusClient { private get; set; }
        
        public override void Execute()
        {
            // Fields are set through the indexer rather than Add, so a key the base payload
            // already holds is replaced instead of raising an exception.
            Hashtable copernicusPayload = CopernicusClient.GetBasePayload();
            copernicusPayload["AssetBundlePath"] = CopernicusAssetBundleDownloadEvent.AssetBundleUrlPath;
            // The duration is copied as the event holds it, with no unit conversion.
            copernicusPayload["DownloadDuration"] = CopernicusAssetBundleDownloadEvent.DownloadDurationMilliseconds;
            copernicusPayload["DownloadCount"] = CopernicusAssetBundleDownloadEvent.DownloadCount;
            copernicusPayload["DownloadSizeBytes"] = CopernicusAssetBundleDownloadEvent.DownloadSizeBytes;
            copernicusPayload["ErrorMessage"] = CopernicusAssetBundleDownloadEvent.ErrorMessage;
            copernicusPayload["ErrorCode"] = CopernicusAssetBundleDownloadEvent.ErrorCode;
            copernicusPayload["OnWifi"] = CopernicusAssetBundleDownloadEvent.OnWifi;
            copernicusPayload["AssetBundleVersion"] = CopernicusAssetBundleDownloadEvent.AssetBundleVersion;
            copernicusPayload["EventType"] = CopernicusAssetBundleDownloadEvent.EventType;

            CopernicusClient.SendMetric("Patch", copernicusPayload);

        }
    
    }
}
