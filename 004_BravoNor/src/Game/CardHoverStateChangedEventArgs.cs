/*
 * Event data for a change in card hover state, set once in the constructor: the distance to the
 * collider center and whether the card overlaps.
 */
using System;

namespace BravoNor.Game
{
    public class CardHoverStateChangedEventArgs : EventArgs
    {
        public CardHoverStateChangedEventArgs( float distanceToColliderCenter, bool isCardOverlapping )
        {
            DistanceToColliderCenter = distanceToColliderCenter;
            IsCardOverlapping = isCardOverlapping;
        }

        public bool IsCardOverlapping { get; private set; }
        public float DistanceToColliderCenter { get; private set; }
    }
}
