/*
 * Sends one positional custom Nimble event at level end. MatchType.IsPvp chooses the PvP variant
 * (id 3596, "pvp_level_end") or the PvE variant (id 3551, "level_end") together with its parameter
 * array. The logger receives a plain string array without keys, so each value's meaning comes from
 * its position. Both arrays share slots two to five (test id, node id, progression id, hero) and
 * slots seven and eight (end-of-game state, deck type). The PvP array has 9 entries and the PvE
 * array has 10.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.CopernicusEvents;
using BravoNor.Engine.Data;
using BravoNor.Game;
using BravoNor.Identity;
using BravoNor.Inventory;
using BravoNor.Multiplayer.Networking;
using BravoNor.PVP;
using BravoNor.Swrve;

namespace BravoNor.Progression
{
    public class NimbleTelemetryLevelEndCommand : HeroesCommand
    {
        [Inject]
        public NimbleTelemetry NimbleTelemetry { private get; set; }

        [Inject]
        public IHeroesSwrveClient HeroesSwrveClient { private get; set; }

        [Inject]
        public GameConfig GameConfig { private get; set; }

        [Inject]
        public UserService UserService { private get; set; }

        [Inject]
        public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

        [Inject]
        public CopernicusGameplayTracker CopernicusGameplayTracker {private get; set; }

        [Inject]
        public PvpModel PvpModel { private get; set; }

        [Inject]
        public MatchType MatchType { private get; set; }

        [Inject]
        public PvpDataService PvpDataService { private get; set; }

        public override void Execute()
        {
            // A new logger wrapping the injected NimbleTelemetry is created on each execution.
            NimbleCustomEventLogger nimbleCustomEventLogger = new NimbleCustomEventLogger(NimbleTelemetry);

            // All three choices read the same MatchType, so the id, name and parameter layout
            // always belong to the same variant.
            string[] parameters = MatchType.IsPvp() 
                ? GetRealPvPParameters() 
                : GetRealPvEParameters();

            int eventId = MatchType.IsPvp() 
                ? 3596 
                : 3551;
            
            string eventName = MatchType.IsPvp() 
                ? "pvp_level_end"
                : "level_end";
            
            nimbleCustomEventLogger.LogEvent(eventId, eventName, parameters);
        }

        private string[] GetRealPvPParameters()
        {
            // The first slot is the matchmaking ticket, and the sixth and ninth slots are the game
            // mode and the PvP rank.
            return new string[] {
                GetMatchID(),

                GetTestID(), 
                GetNodeID(), 
                GetProgressionID(), 
                GetHeroUsed(),

                GetGameMode(),
                GetEndOfGameState(),
                GetDeckType(),
                GetPlayerRank()
            };
        }

        private string[] GetRealPvEParameters()
        {
                // The first slot is the unique game id, and slots six, nine and ten are the PvE
                // Elo tag, total quest completions and the gem balance.
                return new string[] {
                    GetGameID(),

                    GetTestID(), 
                    GetNodeID(), 
                    GetProgressionID(), 
                    GetHeroUsed(),
                
                    GetPvEElo(),
                    GetEndOfGameState(), 
                    GetDeckType(), 
                    GetQuestsCompleted(),
                    GetGemBalance()
                };            
        }

        private string GetGameID()
        {
            return CopernicusGameplayTracker.UniqueGameId.ToString();
        }

        private string GetMatchID()
        {
            return PvpModel.MatchmakingTicket;
        }

        private string GetTestID()
        {
            // Reads the "ab_test_id" value assigned across all Swrve campaign resources.
            return HeroesSwrveClient.GetAssignedValueForAllCampaignResources("ab_test_id");
        }

        private string GetNodeID()
        {
            // The node and progression ids come from the current GameConfig in both variants.
            return GameConfig.ProgressionNode.NodeId;
        }

        private string GetProgressionID()
        {
            return GameConfig.ProgressionNode.ProgressionId.ToString();
        }

        private string GetHeroUsed()
        {
            return GameConfig.PlayerSelectionData.HeroId;
        }

        private string GetPvEElo()
        {
            return UserService.GetTagValue(UserTag.PvEPlayerElo).ToString();
        }

        private string GetPvPElo()
        {
            return "0";
        }

        private string GetEndOfGameState()
        {
            // The enum is cast to int, so its numeric value is sent and not its name.
            return ((int)CopernicusGameplayTracker.GetEndOfGameState()).ToString();
        }

        private string GetDeckType()
        {
            // The deck type slot is always sent as an empty string.
            return string.Empty;
        }

        private string GetQuestsCompleted()
        {
            return UserService.GetTagValue(UserTag.TotalQuestCompletions).ToString();
        }

        private string GetGemBalance()
        {
            // This is the total gem count of the local player's inventory.
            return PlayerInventoryHolder.GetLocalPlayerInventory().GetTotalGems().ToString();
        }

        private string GetGameMode()
        {
            // This uses the text that Mode's ToString returns.
            return PvpModel.Mode.ToString();
        }

        private string GetPlayerRank()
        {
            return PvpDataService.GetPvpData().Rank.ToString();
        }
    }
}
