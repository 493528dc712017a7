/*
 * Sets the text, colour, icon and count shown in a collection section header. Every reference is
 * optional: each setter checks its own field and does nothing when that field is unassigned.
 */
using BravoNor.Utilities;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.UI
{
    public class CardCollectionHeaderView : UnityEngine.MonoBehaviour
    {
        public LocalizedTextSetter HeaderLabel;
        public TextMeshProUGUI HeaderLabelText;
        public TextMeshProUGUI CountLabel;
        public Image Icon;

        public void SetLabelColor(Color color)
        {
            // The two labels are checked separately, so either one can be left out.
            if (HeaderLabelText != null)
            {
                HeaderLabelText.color = color;
            }

            if (CountLabel != null)
            {
                CountLabel.color = color;
            }
        }
        
        public void SetHeader(string localizationKey)
        {
            if (HeaderLabel != null)
            {
                HeaderLabel.SetText(localizationKey);
                HeaderLabel.SetKey(localizationKey);
            }
        }

        public void SetIcon(Sprite sprite)
        {
            if (Icon != null)
            {
                Icon.sprite = sprite;
            }
        }

        public void SetCount(string text)
        {
            // The count is shown exactly as passed; any formatting is left to the caller.
            if (CountLabel != null)
            {
                CountLabel.text = text;
            }
        }
    }
}
