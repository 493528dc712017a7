/*
 * Sets GameConfig.OpponentSelectionData according to the match type. A PvP match takes the data
 * held in PvpModel. Any other match builds AI data from the current node's opponent faction and
 * hero with a fixed AI player id.
 */
using BravoNor.Application;
using BravoNor.Core.Data;
using BravoNor.Engine.Dtos;
using BravoNor.Multiplayer.Networking;
using BravoNor.Utilities;

namespace BravoNor.Game
{
    public class InitializeOpponentDataCommand : HeroesCommand
    {
        [Inject]
        public MatchType MatchType { private get; set; }

        [Inject]
        public GameConfig GameConfig { private get; set; }

        [Inject]
        public PvpModel PvpModel { private get; set; }

        [Inject]
        public CurrentNodeConfigGrabber CurrentNodeGraboid { private get; set; }
        
        public override void Execute()
        {
            if (MatchType.IsPvp()) {
                GameConfig.OpponentSelectionData = PvpModel.OpponentSelectionData;
            } else {
                // This writes the same GameConfig property as InitializeDynamicDifficultyCommand,
                // so whichever of the two runs later decides the final value.
                GameConfig.OpponentSelectionData = CreateAiSelectionData();    
            }
        }

        private PlayerSelectionData CreateAiSelectionData()
        {
            var currentNode = CurrentNodeGraboid.GrabCurrentConfig();

            // Unlike the data built in InitializeDynamicDifficultyCommand, this object also
            // carries the opponent's HeroId.
            var opponentData = new PlayerSelectionData {
                Faction = currentNode.OpponentConfig.Parameters.Faction,
                HeroId = currentNode.OpponentConfig.HeroId,
                PlayerId = "AI_PLAYER_ID"
            };

            return opponentData;
        }
    }
}
