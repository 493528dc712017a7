/*
 * Tints one Image by card color: the possibly combined CardColor is split by
 * CardColorUtils.GetColors and only the first entry's Colors value is applied; an empty split
 * leaves the image color unchanged.
 */
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Constants;
using BravoNor.Engine.Components;
using UnityEngine.UI;

namespace BravoNor.CardInspection
{
    public class CardInspectionColorColorizeImageView : CardInspectionColorView
    {
        public Image ImageToColorize;
        
        private bool HasColor(CardColor combinedColor, CardColor testColor)
        {
            return (combinedColor & testColor) != 0;
        }

        public override void SetCardColor(CardColor cardColor)
        {
            List<CardColor> cardColors = CardColorUtils.GetColors(cardColor);
            if (cardColors.Count > 0)
            {
                CardColor color = cardColors[0];
                var textColor = Constants.Colors.GetColorForCardColor(color);
                ImageToColorize.color = textColor;
            }
        }
    }
}
