/*
 * Opponent hand view with a switch that lays the opponent's cards out face up or hides them again.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Game
{
    public class OpponentHandViewComponent : HandViewComponent
    {
        /// <summary>
        /// Show moves the hand by (2, -1.5), widens all three card spacings by 2 on x, divides the
        /// tween time by 4 and reveals each card; hide applies the exact inverse, so a tween time
        /// of 0.4 goes to 0.1 on show and back to 0.4 on hide. The changes are relative, so two
        /// shows in a row apply them twice.
        /// </summary>
        public void CheatShowCardsInHand(bool show)
        {
            List<CardView> cards = GetCardsInHand();
            if(show)
            {
                GetGameObject().transform.localPosition += new Vector3(2, -1.5f);
                MultiRowDistanceBetweenCards += new Vector3(2, 0);
                SingleRowDistanceBetweenCards += new Vector3(2, 0);
                SmallMultiRowDistanceBetweenCards += new Vector3(2, 0);
                TweenAnimationTime /= 4f;
                foreach (CardView card in cards)
                {
                    card.ShowInHand();
                }
            }
            else
            {
                GetGameObject().transform.localPosition += new Vector3(-2, 1.5f);
                MultiRowDistanceBetweenCards -= new Vector3(2, 0);
                SingleRowDistanceBetweenCards -= new Vector3(2, 0);
                SmallMultiRowDistanceBetweenCards -= new Vector3(2, 0);
                TweenAnimationTime *= 4f;
                foreach (CardView card in cards)
                {
                    card.HideInHand();
                }
            }
            // Cards are repositioned after the spacing and time changes so that the new layout is
            // used.
            RepositionCards();
        }
    }
}
