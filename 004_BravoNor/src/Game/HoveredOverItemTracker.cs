/*
 * Keeps at most one card flagged as hovered, the one reported at the smallest distance, and clears
 * that flag when the card stops being tracked or on Reset.
 */
using UnityEngine;

namespace BravoNor.Game
{

    public class HoveredOverItemTracker
    {
        CardView ClosestCard;
        float ClosestCardDistance;

        public HoveredOverItemTracker()
        {
            ClosestCardDistance = float.MaxValue;
        }

        public void TrackHoveredOverItem(CardView cardView, float distance)
        {
            
            // Example: with card A tracked at 2.0, card B reported at 3.0 is ignored, while B at
            // 1.5 unflags A and takes over. A repeat report of the current card returns early, so
            // its stored distance is not lowered.
            if (ClosestCard == cardView || distance >= ClosestCardDistance) return;
            StopTrackingClosestCard();
            ClosestCardDistance = distance;
            ClosestCard = cardView;
            ClosestCard.SetIsCardHoveringOver(true);
        }

        public void StopTracking(CardView cardView)
        {
            if (ClosestCard != cardView) return;
            StopTrackingClosestCard();
        }

        public void Reset()
        {
            StopTrackingClosestCard();
        }

        private void StopTrackingClosestCard()
        {
            if (ClosestCard == null) return;
            ClosestCard.SetIsCardHoveringOver(false);
            ClosestCard = null;
            ClosestCardDistance = float.MaxValue;
        }
    }
}
