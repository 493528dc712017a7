/*
 * Overlay on a faction's headquarters entry. It shows a title, progress within a row, action text
 * and a new badge; Hide turns off its Root object.
 */
using BravoNor.Engine;
using strange.extensions.mediation.impl;
using TMPro;
using UnityEngine;

namespace BravoNor.LandingScreen
{
    public class LandingScreenHqOverlay : View
    {
        public FactionType Faction;
        public TextMeshProUGUI ActionText;
        public TextMeshProUGUI TitleText;
        public TextMeshProUGUI ProgressText;
        public GameObject NewBadge;
        public GameObject Root;

        /// <summary>
        /// Takes the current value and then the total, so 3 and 8 give "3/8"; as a public field it
        /// can be overridden per prefab.
        /// </summary>
        public string ProgressFormat = "{0}/{1}";

        public void SetActionText(string action)
        {
            ActionText.text = action;
        }

        public void SetTitle(string title)
        {
            TitleText.text = title;
        }

        public void SetProgress(int current, int total)
        {
            ProgressText.text = string.Format(ProgressFormat, current, total);
        }

        public void SetNewBadgeVisibility(bool isVisible)
        {
            NewBadge.SetActive(isVisible);
        }

        public void Hide()
        {
            Root.SetActive(false);
        }
    }
}
