/*
 * Shows a pack count as an x-prefixed number, so 3 becomes x3, and shows or hides itself by
 * toggling its GameObject.
 */
using strange.extensions.mediation.impl;
using TMPro;
using UnityEngine;

namespace BravoNor.PackOpening
{
    public class PackOpeningPackCountView : View
    {
        public TextMeshProUGUI Label;

        public void SetVisible(bool visible)
        {
            gameObject.SetActive(visible);
        }

        public void SetCount(int count)
        {
            Label.text = $"x{count}";
        }
    }
}
