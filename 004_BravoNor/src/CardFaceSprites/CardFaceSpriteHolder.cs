/*
 * ScriptableObject asset that stores card face sprites in a list indexed directly by card id;
 * reads outside the list return null, and writes past its end first grow it with null slots.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.CardFaceSprites
{
    [Serializable]
    public class CardFaceSpriteHolder : ScriptableObject
    {
        public List<Sprite> CardFaceSprites = new List<Sprite>();

        public CardFaceSpriteHolder()
        {
        }

        public Sprite GetSprite (int cardId)
        {
            if (cardId >= 0 && cardId < CardFaceSprites.Count)
            {
                return CardFaceSprites[cardId];
            }

            return null;
        }

        public void SetSprite (int cardId, Sprite sprite)
        {
            if (cardId < 0)
            {
                return;
            }

            if (cardId >= CardFaceSprites.Count)
            {
                // Pads up to and including cardId: with Count 3 and cardId 5, difference is 3,
                // adding slots 3, 4 and 5.
                int difference = (cardId - CardFaceSprites.Count) + 1;
                for (int i = 0; i < difference; i++)
                {
                    CardFaceSprites.Add(null);
                }
            }

            CardFaceSprites[cardId] = sprite;
        }
    }
}
