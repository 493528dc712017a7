/*
 * Holds the current card drag. A CardEntityId of -1 means nothing is being dragged, and
 * ClearDragState restores that along with the position and the in-hand flag.
 */
using BravoNor.Engine;
using UnityEngine;

namespace BravoNor.Game
{
    public class DragModel
    {
        public int CardEntityId = -1;
        public Vector3 DragPosition;
        public bool InHand;

        public void ClearDragState()
        {
            CardEntityId = -1;
            DragPosition = new Vector3(0, 0, 0);
            InHand = false;
        }

        public bool IsDragging()
        {
            return CardEntityId != -1;
        }
    }
}
