/*
 * Gives lane code one side's highlights, midpoint, cards and card anchors without it knowing
 * whether that side is ally or opponent.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Game
{
    public interface LaneViewElementProvider
    {
        LaneHighlight GetFrontHighlight();

        LaneHighlight GetBackHighlight();

        Vector3 GetHighlightMidpoint();

        IEnumerable<CardView> GetCardsInLane(int localPlayerId);

        Transform GetTargetTransform(int localPlayerId, int orderInLane);
    }
}
