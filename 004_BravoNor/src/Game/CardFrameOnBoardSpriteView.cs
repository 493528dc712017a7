/*
 * Sets the front and back base sprites of a card on the board according to the lane it stands in.
 * Highground and Water have their own sprite pairs, and every other lane value gets the grass
 * pair. Nothing changes unless both renderers were supplied, so the pair is never left half
 * updated.
 */
using BravoNor.Engine.Components;
using UnityEngine;

namespace BravoNor.Game
{
    public class CardFrameOnBoardSpriteView {
        private readonly CardFrameOnBoardSprites OnBoardSprites;
        private readonly SpriteRenderer BaseFrontSpriteRenderer;
        private readonly SpriteRenderer BaseBackSpriteRenderer;

        public CardFrameOnBoardSpriteView(CardFrameOnBoardSprites onboardSprites, SpriteRenderer frontRenderer, SpriteRenderer backRenderer)
        {
            OnBoardSprites = onboardSprites;
            BaseFrontSpriteRenderer = frontRenderer;
            BaseBackSpriteRenderer = backRenderer;
        }
        
        public void SetGroundSprite(LaneType laneType)
        {
            if (BaseBackSpriteRenderer == null || BaseFrontSpriteRenderer == null)
            {
                return;
            }
            
            switch (laneType)
            {
                case LaneType.Highground: 
                    BaseBackSpriteRenderer.sprite = OnBoardSprites.HighgroundBaseBackSprite;
                    BaseFrontSpriteRenderer.sprite = OnBoardSprites.HighgroundBaseFrontSprite;
                    break;
                case LaneType.Water: 
                    BaseBackSpriteRenderer.sprite = OnBoardSprites.WaterBaseBackSprite;
                    BaseFrontSpriteRenderer.sprite = OnBoardSprites.WaterBaseFrontSprite;
                    break;
                // Catches every lane other than the two named ones.
                default:             
                    BaseBackSpriteRenderer.sprite = OnBoardSprites.GrassBaseBackSprite;
                    BaseFrontSpriteRenderer.sprite = OnBoardSprites.GrassBaseFrontSprite;
                    break;
            }
        }
    }
}
