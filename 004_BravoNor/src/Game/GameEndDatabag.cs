/*
 * Sound-event data for the end of a game: it reports the local player's id read from the
 * GameModel, an empty asset id, and the GameObject given at construction for the sound to play on.
 */
using UnityEngine;
using BravoNor.CopernicusEvents;
using BravoNor.Core.Utilities;

namespace BravoNor.Game
{
    public class GameEndDatabag : SoundDatabagInterface
    {
        private readonly GameModel GameModel;
        private readonly GameObject AudibleGameObject;
        
        public GameEndDatabag(GameObject go, GameModel gm) {
            this.GameModel = gm;
            this.AudibleGameObject = go;
        }
        
        public int GetPlayerId()
        {
            // Read at call time, so the result follows the model's current local player.
            return GameModel.LocalPlayerId;
        }

        public string GetAssetId()
        {
            return string.Empty;
        }

        public GameObject GetGameObject()
        {
            return AudibleGameObject;
        }
    }
}
