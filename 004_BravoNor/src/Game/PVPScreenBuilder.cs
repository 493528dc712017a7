/*
 * Builds the player-versus-player game screen from a fixed prefab. Its presence key follows the
 * mode stored in the PvP model.
 */
using BravoNor.Multiplayer.Networking;
using BravoNor.Engine;
using BravoNor.Social;
using UnityEngine;

namespace BravoNor.Game
{
    public class PVPScreenBuilder : GameScreenBuilder
    {
        [Inject]
        public PvpModel PvpModel { private get; set; }

        protected override string GetScreenPrefabPath()
        {
            return "Prefabs/UI/Game/PVPGame";
        }

        protected override HeroesPresenceKey GetPresenceKey()
        {
            // Casual and Ranked map to their own keys; any other mode uses the generic PvP key.
            if (PvpModel.Mode == PvpMode.Casual)
            {
                return HeroesPresenceKey.GamePvpCasual;
            }

            if (PvpModel.Mode == PvpMode.Ranked)
            {
                return HeroesPresenceKey.GamePvpRanked;
            }

            return HeroesPresenceKey.GamePvp;
        }
    }

}
