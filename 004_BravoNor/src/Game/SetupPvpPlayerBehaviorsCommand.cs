/*
 * Binds the player behaviors for both sides of a PvP game. It uses a PlayerBehaviorBinder built on
 * the injection binder and takes each player's faction from the game model.
 */
using BravoNor.Application;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.UI;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.Game
{
    public class SetupPvpPlayerBehaviorsCommand : TimedCommand
    {
        [Inject]
        public GameModel Model { private get; set; }

        [Inject]
        public GameConfig Config { get; set; }

        protected override void OnExecute()
        {
            PlayerBehaviorBinder playerBehaviorBinder = new PlayerBehaviorBinder(injectionBinder);
            FactionType localFaction = Model.GetFactionForPlayer(Model.LocalPlayerId);
            FactionType opponentFaction = Model.GetFactionForPlayer(Model.OpponentPlayerId);
            playerBehaviorBinder.SetPlayerBehavior(localFaction, Config.LocalPlayerIsAI, Model.LocalPlayerId);
            // The opponent is always bound with the AI flag false, while the local player uses the
            // config's LocalPlayerIsAI.
            playerBehaviorBinder.SetPlayerBehavior(opponentFaction, false, Model.OpponentPlayerId);
        }
    }

}
