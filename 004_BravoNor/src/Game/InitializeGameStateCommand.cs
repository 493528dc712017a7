/*
 * Starts the game through GameInitializerService and keeps the command alive with Retain until the
 * service reports back. On success it records the local and opponent entity ids, binds each
 * player's behavior and sets the game state to Playing. On failure it sets the state to Error.
 * Both paths unsubscribe from the service and then call Release, so only the first callback is
 * handled.
 */
using BravoNor.Application;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Components;
using BravoNor.Quests;

namespace BravoNor.Game
{
    public class InitializeGameStateCommand : TimedCommand
    {
        [Inject]
        public GameInitializerService GameInitializer { private get; set; }
        
        [Inject]
        public GameConfig GameConfig { private get; set; }
        
        [Inject]
        public CurrentNodeConfigGrabber Graboid { private get; set; }

        [Inject]
        public GameModel GameModel { private get; set; }

        [Inject]
        public FeatureUnlockUtils FeatureUnlockUtils { private get; set; }
        
        PlayerBehaviorBinder PlayerBehaviorBinder;
        NodeConfig CachedNodeConfig;

        protected override void OnExecute()
        {
            // Retain is called before the service call, so the command is not released while it
            // waits for the asynchronous result.
            Retain();
            // The helper gets this command's injectionBinder, which is what SetPlayerBehavior
            // works through.
            PlayerBehaviorBinder = new PlayerBehaviorBinder(injectionBinder);
            GameInitializer.OnSuccess += HandleServiceSuccess;
            GameInitializer.OnFailure += HandleServiceFailure;
            // The node config is cached before the game starts because the success callback needs
            // it in SetupPlayers.
            CachedNodeConfig = Graboid.GrabCurrentConfig();
            // The mulligan flag is written into PlayerSelectionData before InitializeGame receives
            // that object below.
            GameConfig.PlayerSelectionData.CanMulligan = FeatureUnlockUtils.IsMulliganUnlocked();
            GameInitializer.InitializeGame(GameConfig.PlayerSelectionData, GameConfig.OpponentSelectionData, GameConfig.ProgressionNode.NodeId);
        }

        private void HandleServiceSuccess(GameInitializationData gameData)
        {
            // Handlers are removed first so that a later event from the service cannot reach this
            // command after it has been released.
            RemoveServiceHandlers();
            SetupPlayers(gameData);
            // The state becomes Playing only after both players' ids and behaviors are set.
            GameModel.GameState = GameState.Playing;
            Release();
        }

        private void HandleServiceFailure()
        {
            RemoveServiceHandlers();
            GameModel.GameState = GameState.Error;
            Release();
        }

        private void RemoveServiceHandlers()
        {
            GameInitializer.OnSuccess -= HandleServiceSuccess;
            GameInitializer.OnFailure -= HandleServiceFailure;
        }

        void SetupPlayers(GameInitializationData gameData)
        {
            var ids = gameData.PlayerIds;
            foreach (var playerIdData in ids) {
                SetupPlayer(playerIdData, CachedNodeConfig);
            }
        }

        void SetupPlayer(PlayerIdData playerIdData, NodeConfig node)
        {
            // Matching is by PlayerId. Every id that differs from the local player's is treated as
            // the opponent, so with more than two entries the last one overwrites
            // OpponentPlayerId.
            if (playerIdData.PlayerId == GameConfig.PlayerSelectionData.PlayerId) {
                SetupLocalPlayer(node, playerIdData);
            } else {
                SetupOpponentPlayer(node, playerIdData);
            }
        }

        void SetupLocalPlayer(NodeConfig node, PlayerIdData playerIdData)
        {
            // GameModel stores the entity id from the initialization result, not the selection
            // PlayerId.
            GameModel.LocalPlayerId = playerIdData.EntityId;
            PlayerBehaviorBinder.SetPlayerBehavior(node.PlayerConfig.Parameters.Faction, GameConfig.LocalPlayerIsAI, GameModel.LocalPlayerId);
        }

        void SetupOpponentPlayer(NodeConfig node, PlayerIdData playerIdData)
        {
            GameModel.OpponentPlayerId = playerIdData.EntityId;
            // The opponent always gets AI behavior, while the local player's AI flag comes from
            // GameConfig.LocalPlayerIsAI.
            PlayerBehaviorBinder.SetPlayerBehavior(node.OpponentConfig.Parameters.Faction, true, GameModel.OpponentPlayerId);
        }
    }
}
