/*
 * Shows one of four rarity badges. SetRarity hides every holder, activates the one matching R1 to
 * R4, passes the rarity as an integer to an optional badge animator, and writes the same label
 * text into all four labels. A rarity outside R1 to R4 leaves every badge hidden, though the
 * labels are still written.
 */
using BravoNor.Common;
using TMPro;
using UnityEngine;
using strange.extensions.mediation.impl;
using BravoNor.Engine.Components;

namespace BravoNor.CardInspection
{
    public class CardInspectionRarityView : View
    {
        public GameObject CommonRarityHolder;
        public TextMeshProUGUI CommonRarityLabel;

        public GameObject RareRarityHolder;
        public TextMeshProUGUI RareRarityLabel;

        public GameObject SuperRareRarityHolder;
        public TextMeshProUGUI SuperRareRarityLabel;

        public GameObject LegendaryRarityHolder;
        public TextMeshProUGUI LegendaryRarityLabel;

        public Animator BadgeAnimator;
        /// <summary>
        /// Name of the integer animator parameter; if it is empty or the animator is unassigned,
        /// SetAnimatorParam is skipped.
        /// </summary>
        public string BadgeAnimatorRarityParameter;

        public void SetRarity(RarityValue rarity, string labelText)
        {
            HideAllRarities();
            SetRarityVisible(rarity);
            SetAnimatorParam(rarity);
            SetRarityLabels(labelText);
        }

        /// <summary>
        /// All four labels receive the text whichever holder is visible, so a holder activated
        /// later through SetRarityVisible alone already shows the last label.
        /// </summary>
        private void SetRarityLabels(string text)
        {
            string localizedString = text;
            
            CommonRarityLabel.text = localizedString;
            RareRarityLabel.text = localizedString;
            SuperRareRarityLabel.text = localizedString;
            LegendaryRarityLabel.text = localizedString;
        }

        /// <summary>
        /// Holders and labels are used without null checks, so each one must be assigned.
        /// </summary>
        public void HideAllRarities()
        {
            CommonRarityHolder.SetActive(false);
            RareRarityHolder.SetActive(false);
            SuperRareRarityHolder.SetActive(false);
            LegendaryRarityHolder.SetActive(false);
        }

        public void SetRarityVisible(RarityValue rarity)
        {
            switch (rarity)
            {
                case RarityValue.R1:
                    CommonRarityHolder.SetActive(true);
                    break;
                case RarityValue.R2:
                    RareRarityHolder.SetActive(true);
                    break;
                case RarityValue.R3:
                    SuperRareRarityHolder.SetActive(true);
                    break;
                case RarityValue.R4:
                    LegendaryRarityHolder.SetActive(true);
                    break;
            }
        }
        
        private void SetAnimatorParam(RarityValue rarity)
        {
            if (BadgeAnimator != null && !string.IsNullOrEmpty(BadgeAnimatorRarityParameter))
            {
                // The animator receives the rarity's underlying enum integer.
                BadgeAnimator.SetInteger(BadgeAnimatorRarityParameter, (int)rarity);
            }
        }
    }
}
