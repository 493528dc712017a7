/*
 * Shared PvP session state: the ticket (also sent as the game id), both players' selection data,
 * opponent rank, connectivity for both sides and the mode. ResetPlayerData clears the
 * player-specific part but keeps MatchmakingTicket, OpponentPlayerId, NodeId, Mode and
 * IsCurrentlyMatchmaking.
 */
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public class PvpModel
    {
        public string MatchmakingTicket;
        public PlayerSelectionData PlayerSelectionData;
        public PlayerSelectionData OpponentSelectionData;
        public string OpponentPlayerId;
        public int OpponentRank;
        public string NodeId;
        public Connectivity PlayerConnectivity;
        public Connectivity OpponentConnectivity;
        public PvpMode Mode = PvpMode.Ranked;
        public bool IsCurrentlyMatchmaking;

        public virtual void ResetPlayerData()
        {
            PlayerSelectionData = null;
            OpponentSelectionData = null;
            OpponentRank = 0;
            PlayerConnectivity = Connectivity.Connected;
            OpponentConnectivity = Connectivity.Connected;
        }

        /// <summary>
        /// False while no opponent data is stored, for example right after ResetPlayerData.
        /// </summary>
        public virtual bool IsOpponentTracked()
        {
            if (OpponentSelectionData == null)
            {
                return false;
            }

            return OpponentSelectionData.IsTracked;
        }
    }
}
