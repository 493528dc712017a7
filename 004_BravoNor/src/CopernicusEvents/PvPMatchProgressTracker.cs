/*
 * Builds and sends rows for the PvP match progress metrics table. BeginTracking creates a session
 * GUID. Each Send builds a fresh hashtable holding that GUID, the event name and the model's
 * matchmaking ticket, then passes it to the merger-and-sender along with the table name and the
 * sampling key provider. Calling Send before BeginTracking leaves the session id null.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Lanronix.Copernicus;
using BravoNor.Common;
using BravoNor.Multiplayer.Networking;
using BravoNor.PVP;
using SamplingKeyProvider = BravoNor.PVP.PvpSamplingKeyProvider;

namespace BravoNor.CopernicusEvents {
    public class PvPMatchProgressTracker {

        public const string PVP_MM_PROGRESS_TABLE = "PvP_Match_Progress";
        public const string PVP_MM_PROGRESS_EVENT_KEY = "Event";
        public const string PVP_MM_PROGRESS_GUID_KEY = "PvPSessionID";
        public const string PVP_MM_PROGRESS_MATCHID_KEY = "MatchID";

        public string SessionGuid;
        
        [Inject]
        public CopernicusDataMergerAndSender CopernicusDataMergerAndSender { private get; set; }
        [Inject]
        public PvpModel PvpModel { private get; set; }
        [Inject]
        public SamplingKeyProvider SamplingKeyProvider { private get; set; }

        public virtual void BeginTracking() {
            // Each call replaces the id, so events sent after it are grouped under a new session.
            SessionGuid = Guid.NewGuid().ToString();
        }

        public virtual void PopulatePayload(Hashtable hashTable, PvPMatchProgressMetricsEvent eventType){
            // Hashtable.Add throws on a duplicate key, so the table passed in must not already
            // hold these three keys; Send always passes a new one.
            hashTable.Add(PVP_MM_PROGRESS_GUID_KEY, SessionGuid);
            hashTable.Add(PVP_MM_PROGRESS_EVENT_KEY, eventType.ToString());
            hashTable.Add(PVP_MM_PROGRESS_MATCHID_KEY, PvpModel.MatchmakingTicket);

        }

        public virtual void Send(PvPMatchProgressMetricsEvent eventType)
        {
            var data = new Hashtable();
            PopulatePayload(data, eventType);
            CopernicusDataMergerAndSender.Send(PVP_MM_PROGRESS_TABLE, data, SamplingKeyProvider);
        }

    }
}
