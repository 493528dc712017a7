/*
 * Toggles a stat badge: Hide deactivates Holder, and ShowAndSetText activates it and writes the
 * given text into the TextMeshPro label.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;

namespace BravoNor.CardInspection
{
    public class CardInspectionStatView : View
    {
        public GameObject Holder;
        public TextMeshPro Text;

        public void Hide()
        {
            Holder.SetActive(false);
        }
        
        public void ShowAndSetText(string text)
        {
            Holder.SetActive(true);
            Text.text = text;
        }
    }
}
