/*
 * Asset that holds front and back base sprites for three board terrains: water, high ground and
 * grass.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public class CardFrameOnBoardSprites : ScriptableObject
    {
        public Sprite WaterBaseFrontSprite;
        public Sprite WaterBaseBackSprite;
        public Sprite HighgroundBaseFrontSprite;
        public Sprite HighgroundBaseBackSprite;
        public Sprite GrassBaseFrontSprite;
        public Sprite GrassBaseBackSprite;
    }
}
