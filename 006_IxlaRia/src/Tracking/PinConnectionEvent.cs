/*
 * Builds a "connection" tracking event. The constructor sets the required player ping site and
 * mode. Each setter adds one optional field under a short key, covering ping sites, network
 * details, the session id, and packet loss and latency figures.
 */
using System;

namespace Tracking
{
    public class PinConnectionEvent : PinEvent
    {
        public PinConnectionEvent(string playerPingSite, string mode) : base("connection")
        {
            addRequiredParameterAsString("player_ps", playerPingSite);
            addRequiredParameterAsString("mode", mode);
        }

        public void setTargetIpAddress(string ipAddress)
        {
            addParameterAsString("target_ip", ipAddress);
        }

        public void setTargetPingSite(string pingSite)
        {
            addParameterAsString("target_ps", pingSite);
        }

        public void setGamePingSite(string pingSite)
        {
            addParameterAsString("game_ps", pingSite);
        }

        public void setNetworkTopology(string topology)
        {
            addParameterAsString("net_topo", topology);
        }

        public void setJoinMethod(string joinMethod)
        {
            addParameterAsString("join_method", joinMethod);
        }

        public void setClientType(string clientType)
        {
            addParameterAsString("client_type", clientType);
        }

        public void setLeaveReason(string reason)
        {
            addParameterAsString("leave_reason", reason);
        }

        public void setConnectionTechnology(string technology)
        {
            addParameterAsString("cxn_tech", technology);
        }

        public void setPacketLoss(float packetLoss)
        {
            // Convert.ToInt64 rounds to the nearest whole number, with halves going to the even
            // value, so 2.5 is sent as 2 and 3.6 as 4.
            addParameterAsLong("pkt_loss", System.Convert.ToInt64(packetLoss));
        }

        public void setAverageLatency(float latency)
        {
            // Latency is rounded the same way, so 10.5 becomes 10 and 11.5 becomes 12.
            addParameterAsLong("avg_lat", System.Convert.ToInt64(latency));
        }

        public void setMaxLatency(float latency)
        {
            // Fractions are lost here too, so maximum latency is only as precise as a whole
            // number.
            addParameterAsLong("max_lat", System.Convert.ToInt64(latency));
        }

        public void setGameSessionId(string gameSessionId)
        {
            addParameterAsString("goid", gameSessionId);
        }
    }
}
