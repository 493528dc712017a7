/*
 * Shows a hero portrait on the game-over screen: the player's hero after a win, the opponent's
 * after a loss. The sprite is loaded from "Prefabs/VersusHeroes/" plus the hero id for every
 * instantiated prefab, even one without a GameOverScreenView. GameConfigUtils, ResourceLoader and
 * GameWon must be set beforehand.
 */
using BravoNor.Common;
using UnityEngine;
using BravoNor.Game;

namespace BravoNor.GameOver
{
    public class GameOverLoadableScreen : PrefabListLoadableScreen
    {
        public GameConfigUtils GameConfigUtils { get; set; }
        public ResourceLoader ResourceLoader { get; set; }
        public bool GameWon { get; set; }

        protected override void PrefabInstantiated(string prefabPath, GameObject instantiatedObject)
        {
            var heroId = GameWon ? GameConfigUtils.GetPlayerHeroId() : GameConfigUtils.GetOpponentHeroId();
            var spriteRendererPrefab = ResourceLoader.LoadPrefab<SpriteRenderer>("Prefabs/VersusHeroes/" + heroId);
            var sprite = spriteRendererPrefab.sprite;

            var gameOverScreenView = instantiatedObject.GetComponent<GameOverScreenView>();

            if (gameOverScreenView != null)
            {
                gameOverScreenView.SetSprite(sprite);
            }
        }
    }
}
