using System.Collections;
using Lanronix.Copernicus;
using BravoNor.CopernicusEvents;
using BravoNor.Engine.Dtos;
using BravoNor.NetworkRequest;
using BravoNor.PVP;

namespace BravoNor.Matchmaking
{
    /// <summary>
    /// Pings the persistence server and attaches caller-supplied stats to the next successful
    /// result.
    /// </summary>
    public class AsynchPinger : Pinger
    {
        private readonly PingSender PingBoss;
        private readonly ServerEnvironment ServerEnvironment;
        private readonly PingStatsSignal PingStatsSignal;
        private readonly SendCopernicusPvpRetrySignal ReportErrorSignal;
        private readonly Hashtable AddedStats;
        
        [Construct]
        public AsynchPinger(PingSender pingBoss, ServerEnvironment serverEnvironment, PingStatsSignal pingStatsSignal, SendCopernicusPvpRetrySignal reportErrorSignal)
        {
            ReportErrorSignal = reportErrorSignal;
            PingBoss = pingBoss;
            ServerEnvironment = serverEnvironment;
            PingStatsSignal = pingStatsSignal;
            AddedStats = new Hashtable();
        }
        
        public void Ping()
        {
            var url = $"{ServerEnvironment.GetBasePersistenceUrl()}{"v1"}/{"ping"}";
            PingBoss.Send(url, OnComplete, OnError);
        }

        /// <summary>
        /// Adding the same key twice before a ping completes replaces the earlier value.
        /// </summary>
        public void AdditionalStats(string key, object value)
        {
            AddedStats[key] = value;
        }

        private void OnError(ServerErrorResponseDto error)
        {
            ReportErrorSignal.Dispatch(error);
        }

        /// <summary>
        /// Extra stats are cleared only on success; after an error they stay queued and a repeated
        /// key replaces the queued value.
        /// </summary>
        protected virtual void OnComplete(PingStats stats)
        {
            HashtableMerger.Merge(AddedStats, stats.Stats);
            PingStatsSignal.Dispatch(stats);
            AddedStats.Clear();  
        }
    }
}
