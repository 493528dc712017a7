/*
 * Builds the AI opponent's selection data from the current node's opponent faction and stores it
 * in GameConfig. Unless the node disables dynamic difficulty, it first looks up a difficulty
 * config from the user's PvE Elo tag and registers it under the opponent's player id in
 * DynamicDifficultyConfigMap.
 */
using BravoNor.Application;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Data;

namespace BravoNor.Game
{
    public class InitializeDynamicDifficultyCommand : TimedCommand
    {
        [Inject]
        public GameConfig GameConfig { private get; set; }

        [Inject]
        public CurrentNodeConfigGrabber Graboid { private get; set; }

        [Inject]
        public Identity.UserService UserService { private get; set; }

        [Inject]
        public DynamicDifficultyDataService DynamicDifficultyDataService { private get; set; }

        [Inject]
        public DynamicDifficultyConfigMap DynamicDifficultyConfigMap { private get; set; }

        protected override void OnExecute()
        {
            var node = Graboid.GrabCurrentConfig();
            var opponentData = CreateAiSelectionData(node.OpponentConfig.Parameters.Faction);        
            // The opponent data is built before this check, so GameConfig receives it even when
            // the node turns dynamic difficulty off.
            if (!node.DisableDynamicDifficulty) {
                SetupDynamicDifficulty(opponentData);
            }

            GameConfig.OpponentSelectionData = opponentData;
        }

        private AiPlayerSelectionData CreateAiSelectionData(FactionType faction)
        {
            var data = new AiPlayerSelectionData();
            // This fixed id is the key under which the difficulty config is stored;
            // InitializeOpponentDataCommand uses the same literal for the AI player.
            data.PlayerId = "AI_PLAYER_ID";
            data.Faction = faction;
            return data;
        }
                
        private void SetupDynamicDifficulty(PlayerSelectionData opponentData)
        {
            // When no user is loaded, no config is registered, and the opponent is left without an
            // entry in the difficulty map.
            if (UserService.IsUserLoaded()) {
                int progression = UserService.GetTagValue(UserTag.PvEPlayerElo);
                DynamicDifficultyConfig config = DynamicDifficultyDataService.GetDifficultyConfig(progression);
                DynamicDifficultyConfigMap.SetConfigForPlayer(opponentData.PlayerId, config);
            }
        }
    }
}
