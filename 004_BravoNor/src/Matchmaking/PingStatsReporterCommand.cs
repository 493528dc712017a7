/*
 * Reports ping statistics together with the connection type: Wi-Fi is reported as Wireless and
 * anything else as Cellular. The ping stats and a one-entry ConnectionType table are handed to
 * HashtableMerger. The ConnectionType table is what gets sent as the PvP_Match_Progress event.
 */
using System.Collections;
using BravoNor.Application;
using BravoNor.CopernicusEvents;
using BravoNor.Common;

namespace BravoNor.Matchmaking
{
    public class PingStatsReporterCommand : HeroesCommand
    {
        private const string CONNECTIONTYPE_KEY = "ConnectionType";

        [Inject]
        public CopernicusDataMergerAndSender MergerSender { private get; set; }

        [Inject]
        public PingStats Stats { private get; set; }

        [Inject]
        public NimbleNetwork Network { private get; set; }

        public override void Execute()
        {
            var networkTypeString = GetNetworkTypeAsString();
            Hashtable networkType = new Hashtable() {{CONNECTIONTYPE_KEY, networkTypeString}};
            HashtableMerger.Merge(Stats.Stats, networkType);
            MergerSender.Send("PvP_Match_Progress", networkType);
        }

        private string GetNetworkTypeAsString()
        { 
            const string WIRELESS = "Wireless";
            const string CELLULAR = "Cellular";
            // Any result other than Wi-Fi, including no connection at all, is labelled Cellular.
            if (Network.IsNetworkWifi())
            {
                return WIRELESS;
            }

            return CELLULAR;
        }
    }
}
