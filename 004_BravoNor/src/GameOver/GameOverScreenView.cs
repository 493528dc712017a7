/*
 * Simple view that lets the game-over screen replace the sprite on its HeroSprite renderer.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.injector.api;
using strange.extensions.context.api;

namespace BravoNor.GameOver
{
    public class GameOverScreenView : View
    {
        public SpriteRenderer HeroSprite;

        public void SetSprite(Sprite sprite)
        {
            HeroSprite.sprite = sprite;
        }
    }
}
