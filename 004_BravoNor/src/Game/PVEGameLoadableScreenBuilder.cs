/*
 * Builds the player-versus-environment game screen from a fixed prefab and picks its presence key
 * from the faction the player selected.
 */
using BravoNor.Engine;
using BravoNor.Social;
using UnityEngine;

namespace BravoNor.Game
{
    public class PVEGameLoadableScreenBuilder : GameScreenBuilder
    {
        [Inject]
        public GameConfig GameConfig { private get; set; }

        protected override string GetScreenPrefabPath()
        {
            return "Prefabs/UI/Game/PVEGame";
        }

        protected override HeroesPresenceKey GetPresenceKey()
        {
            // Plants and Zombies each get their own key; any other faction falls back to the
            // generic PVE key.
            if (GameConfig.PlayerSelectionData.Faction == FactionType.Plants)
            {
                return HeroesPresenceKey.GamePvePlant;
            }

            if (GameConfig.PlayerSelectionData.Faction == FactionType.Zombies)
            {
                return HeroesPresenceKey.GamePveZombie;
            }

            return HeroesPresenceKey.GamePve;
        }
    }
}
