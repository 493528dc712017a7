using BravoNor.Engine.Components;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.CardInspection
{
    /// <summary>
    /// Shows a faction icon on a UI Image, a SpriteRenderer, or both, whichever are assigned.
    /// </summary>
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

        private bool HasColor(CardColor combinedColor, CardColor testColor)
        {
            // CardColor is used as bit flags, so any overlap with testColor counts as a match.
            return (combinedColor & testColor) != CardColor.NONE;
        }

        public override void SetCardColor(CardColor cardColor)
        {
            Sprite foundSprite = FindSpriteForColor(cardColor);
            // Both targets are updated; a null sprite hides them rather than showing an empty
            // image.
            SetImage(foundSprite);
            SetSprite(foundSprite);
        }

        private void SetImage(Sprite sprite)
        {
            // Either target may be left unassigned in the Inspector and is then skipped.
            if (ColorHolderImage != null)
            {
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
        /// For combined colours the first match in this fixed order wins, so a Brainy and Sneaky
        /// card shows the Brainy icon; reordering the checks changes which icon multi-faction cards
        /// get.
        /// </summary>
        private Sprite FindSpriteForColor (CardColor cardColor)
        {
            if (HasColor(cardColor, CardColor.BRAINY))
            {
                return BrainySprite;
            }
            
            if (HasColor(cardColor, CardColor.GUARDIAN))
            {
                return GuardianSprite;
            }
            
            if (HasColor(cardColor, CardColor.HEARTY))
            {
                return HeartySprite;
            }
            
            if (HasColor(cardColor, CardColor.HUNGRY))
            {
                return HungrySprite;
            }
            
            if (HasColor(cardColor, CardColor.KABLOOM))
            {
                return KabloomSprite;
            }
            
            if (HasColor(cardColor, CardColor.MADCAP))
            {
                return MadcapSprite;
            }
            
            if (HasColor(cardColor, CardColor.MEGAGRO))
            {
                return MegaGroSprite;
            }
            
            if (HasColor(cardColor, CardColor.SMARTY))
            {
                return SmartySprite;
            }
            
            if (HasColor(cardColor, CardColor.SNEAKY))
            {
                return SneakySprite;
            }
            
            if (HasColor(cardColor, CardColor.SOLAR))
            {
                return SolarSprite;
            }

            // NONE or an unlisted flag returns null, which hides both targets.
            return null;
        }
    }
}
