/*
 * Sends one analytics event to the Copernicus client when a PvP match starts. Execute gathers into
 * a Hashtable the matchmaking ticket, mode, faction and hero id, the stars and rank from the PvP
 * data service, whether the opponent is tracked, and the loaded asset bundle version. It then
 * sends that table under the gameplay_pvp_start name along with the sampling key provider.
 */
using System.Collections;
using Lanronix.Copernicus;
using BravoNor.Application;
using BravoNor.Common.AssetBundles;
using BravoNor.CopernicusEvents;
using BravoNor.Multiplayer.Config;
using BravoNor.Multiplayer.Networking;
using BravoNor.PVP;

namespace BravoNor.Game
{
    public class RecordGameStartForCopernicusCommand : HeroesCommand
    {
        /// <summary>
        /// Table name the event is sent under; the other constants are the field keys.
        /// </summary>
        private const string GAMEPLAY_PVP_START_TABLE = "gameplay_pvp_start";
        private const string MATCHID = "MatchID";
        private const string GAMEMODE = "GameMode";
        private const string SIDE = "Side";
        private const string HERO = "Hero";
        private const string STARSOWNED = "StarsOwned";
        private const string PLAYERRANK = "PlayerRank";
        private const string OPPONENT_IS_TRACKED = "OpponentIsTracked";

        [Inject] public CopernicusDataMergerAndSender CopernicusClient { private get; set; }
        [Inject] public PvpModel PvpModel { private get; set; }
        [Inject] public PvpDataService PvpDataService { private get; set; }
        [Inject] public AssetBundleInfoProvider AssetBundleInfo { private get; set; }
        [Inject] public PvpSamplingKeyProvider SamplingKeyProvider { private get; set; }

        public override void Execute()
        {
            bool opponentIsTracked = PvpModel.IsOpponentTracked();
            var pvpData = PvpDataService.GetPvpData();
            // The collection initializer calls Hashtable.Add, so each key must be distinct. Mode
            // and faction are sent as enum names via ToString, and AssetVersion is the only key
            // written as a literal.
            Hashtable data = new Hashtable
            {
                { MATCHID, PvpModel.MatchmakingTicket },
                { GAMEMODE, PvpModel.Mode.ToString() },
                { SIDE, PvpModel.PlayerSelectionData.Faction.ToString() },
                { HERO, PvpModel.PlayerSelectionData.HeroId },
                { STARSOWNED, pvpData.Stars },
                { PLAYERRANK, pvpData.Rank },
                { OPPONENT_IS_TRACKED, opponentIsTracked },
                { "AssetVersion", AssetBundleInfo.GetLoadedVersion() }
            };

            CopernicusClient.Send(GAMEPLAY_PVP_START_TABLE, data, SamplingKeyProvider);
        }
    }
}
