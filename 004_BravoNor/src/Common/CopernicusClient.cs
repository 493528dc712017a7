using System;
using System.Collections;
using Lanronix.Copernicus;
using UnityEngine;

namespace BravoNor.Common
{
    /// <summary>
    /// The telemetry client: sends metrics (a table name and a payload) that start from the base
    /// payload of the session, player and device; Update drives sending, SaveQueue keeps what is
    /// unsent.
    /// </summary>
    public interface CopernicusClient
    {
        void Initialize(MonoBehaviour owningBehavior);
        Boolean IsInitialized();
        void Update();
        void SaveQueue();
        Hashtable GetBasePayload();
        Hashtable GetMinimalBasePayLoad();
        void SendMetric(string inMetricsType, Hashtable inPayload);
        void SendMetric(string inMetricsType, Hashtable inPayload, SamplingKeyProvider samplingKeyProvider);
    }
}
