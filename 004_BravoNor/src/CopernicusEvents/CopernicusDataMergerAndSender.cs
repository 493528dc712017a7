using System.Collections;
using BravoNor.Common;
using Lanronix.Copernicus;

namespace BravoNor.CopernicusEvents
{
    /// <summary>
    /// Sends a metric whose payload is the telemetry client's base payload with the given values
    /// merged over it (a given value replaces a base value of the same key).
    /// </summary>
    public class CopernicusDataMergerAndSender
    {
        [Inject]
        public CopernicusClient CopernicusClient { private get; set; }

        public void Send(string table, Hashtable data)
        {
            CopernicusClient.SendMetric(table, HashtableMerger.Merge(data, CopernicusClient.GetBasePayload()));
        }

        public void Send(string table, Hashtable data, SamplingKeyProvider samplingKeyProvider)
        {
            CopernicusClient.SendMetric(table, HashtableMerger.Merge(data, CopernicusClient.GetBasePayload()), samplingKeyProvider);
        }
    }
}
