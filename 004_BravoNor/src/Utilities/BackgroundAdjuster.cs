using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.Utilities
{
    /// <summary>
    /// Static helpers that size a background panel to its text and place the "Tap to continue"
    /// element below it. Every method does nothing when either UI argument is null.
    /// </summary>
    public class BackgroundAdjuster
    {
        public BackgroundAdjuster() {}

        // Adjust the given panel's rectangle so its height is correct based on the additional ui text and padding
        public static void AdjustBackgroundRectTransform(Image background, TextMeshProUGUI textField, float textPadding)
        {
            if(background != null && textField != null)
            {
                Rect backgroundRect = background.rectTransform.rect;
                // Only the height follows the text; the width keeps the panel's current rect
                // width. For example, text 120 high with padding 20 gives a panel 140 high.
                backgroundRect.height = textField.rectTransform.rect.height + textPadding;
                background.rectTransform.sizeDelta = new Vector2(backgroundRect.width, backgroundRect.height);
            }
        }

        // Adjust the position of the "Tap to continue" UI element based on a background panel's new size and an offset vector
        public static void AdjustTapToContinueText(Image background, GameObject tapToContinueUi, Vector2 offset)
        {
            if(background != null && tapToContinueUi != null)
            {
                // Calculate the tap to continue text's new position
                RectTransform tapToContinueRectTransform = (RectTransform)tapToContinueUi.transform;
                float backgroundHeight = background.rectTransform.sizeDelta.y;
                Vector3 tapToContinuePosition = tapToContinueRectTransform.localPosition;
                // The result is relative to the parent's origin, so it is measured from the
                // panel's centre. For example, height 140 and offset.y 10 give y = -(70 + 10) =
                // -80.
                float newTapToContinuePositionY = ((backgroundHeight / 2f) + offset.y) * -1f; // multiply the value by -1 because we can only position the Tap To Continue ui at the bottom of the background image
                tapToContinuePosition.x = offset.x;
                tapToContinuePosition.y = newTapToContinuePositionY;

                // Update the ui text's position
                tapToContinueRectTransform.localPosition = tapToContinuePosition;
            }
        }
        
    }
}
