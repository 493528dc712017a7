/*
 * Displays a card's cost with a faction icon. SetFaction shows the sun icon for Plants, the brain
 * icon for Zombies and neither for other factions. ShowAndSetSunCost writes the cost into
 * whichever of the UGUI and non-UGUI text components are assigned, and Hide turns off both texts
 * and both icons.
 */
using TMPro;
using UnityEngine;
using strange.extensions.mediation.impl;
using BravoNor.Engine;

namespace BravoNor.CardInspection
{
    public class CardInspectionSunCostView : View
    {
        /// <summary>
        /// Both icons are toggled without null checks, so both must be assigned; each of the two
        /// text components is optional.
        /// </summary>
        public GameObject SunIcon;
        public GameObject BrainIcon;
        public TextMeshProUGUI SunCostText;
        public TextMeshPro SunCostTextNonUgui;

        public void ShowAndSetSunCost(int cost)
        {
            if (SunCostText != null)
            {
                SunCostText.gameObject.SetActive(true);
                SunCostText.text = cost.ToString();
            }
            if (SunCostTextNonUgui != null)
            {
                SunCostTextNonUgui.gameObject.SetActive(true);
                SunCostTextNonUgui.text = cost.ToString();
            }
        }

        public void SetFaction(FactionType faction)
        {
            bool sunFaction = faction == FactionType.Plants;
            bool zombieFaction = faction == FactionType.Zombies;
            
            SunIcon.SetActive(sunFaction);
            BrainIcon.SetActive(zombieFaction);
        }

        public void Hide()
        {
            if (SunCostText != null)
            {
                SunCostText.gameObject.SetActive(false);
            }
            if (SunCostTextNonUgui != null)
            {
                SunCostTextNonUgui.gameObject.SetActive(false);
            }

            SunIcon.SetActive(false);
            BrainIcon.SetActive(false);
        }
    }
}
