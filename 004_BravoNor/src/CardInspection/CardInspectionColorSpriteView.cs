/*
 * Shows a color-specific sprite for a card color on a UI Image, a SpriteRenderer, or both,
 * whichever are assigned. The CardColor is tested bitwise against ten colors in a fixed order and
 * the first match picks the sprite; with no match the null result hides both targets by
 * deactivating their game objects.
 */
using BravoNor.Engine.Components;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.CardInspection
{
    public class CardInspectionColorSpriteView : CardInspectionColorView
    {
        public Image ColorHolderImage;
        public SpriteRenderer ColorHolderSprite;
        
        public Sprite BrainySprite;
        public Sprite GuardianSprite;
        public Sprite HeartySprite;
        public Sprite HungrySprite;
        public Sprite KabloomSprite;
        public Sprite MadcapSprite;
        public Sprite MegaGroSprite;
        public Sprite SmartySprite;
        public Sprite SneakySprite;
        public Sprite SolarSprite;

        /// <summary>
        /// True when any bit of testColor is also set in combinedColor.
        /// </summary>
        private bool HasColor(CardColor combinedColor, CardColor testColor)
        {
            return (combinedColor & testColor) != 0;
        }

        public override void SetCardColor(CardColor cardColor)
        {
            // The same sprite goes to both targets; each setter skips a target that is not
            // assigned.
            Sprite foundSprite = FindSpriteForColor(cardColor);
            SetImage(foundSprite);
            SetSprite(foundSprite);
        }

        private void SetImage(Sprite sprite)
        {
            if (ColorHolderImage != null)
            {
                // A null sprite deactivates the Image's object rather than showing an empty image;
                // a non-null one reactivates it, so a later color can bring it back.
                if (sprite == null)
                {
                    ColorHolderImage.gameObject.SetActive(false);
                }
                else
                {
                    ColorHolderImage.gameObject.SetActive(true);
                    ColorHolderImage.sprite = sprite;
                }     
            }
        }

        private void SetSprite(Sprite sprite)
        {
            if (ColorHolderSprite != null)
            {
                // Same show-or-hide rule as SetImage, applied to the SpriteRenderer.
                if (sprite == null)
                {
                    ColorHolderSprite.gameObject.SetActive(false);
                }
                else
                {
                    ColorHolderSprite.gameObject.SetActive(true);
                    ColorHolderSprite.sprite = sprite;
                }     
            }
        }
        
        /// <summary>
        /// The test order sets priority for multi-color values: a value with both Brainy and Solar
        /// bits returns BrainySprite because Brainy is tested first. A matching sprite field left
        /// unassigned also yields null, which then hides the targets.
        /// </summary>
        private Sprite FindSpriteForColor (CardColor cardColor)
        {
            if (HasColor(cardColor, CardColor.Brainy))
            {
                return BrainySprite;
            }
            
            if (HasColor(cardColor, CardColor.Guardian))
            {
                return GuardianSprite;
            }
            
            if (HasColor(cardColor, CardColor.Hearty))
            {
                return HeartySprite;
            }
            
            if (HasColor(cardColor, CardColor.Hungry))
            {
                return HungrySprite;
            }
            
            if (HasColor(cardColor, CardColor.Kabloom))
            {
                return KabloomSprite;
            }
            
            if (HasColor(cardColor, CardColor.Madcap))
            {
                return MadcapSprite;
            }
            
            if (HasColor(cardColor, CardColor.MegaGro))
            {
                return MegaGroSprite;
            }
            
            if (HasColor(cardColor, CardColor.Smarty))
            {
                return SmartySprite;
            }
            
            if (HasColor(cardColor, CardColor.Sneaky))
            {
                return SneakySprite;
            }
            
            if (HasColor(cardColor, CardColor.Solar))
            {
                return SolarSprite;
            }

            return null;
        }
    }
}
