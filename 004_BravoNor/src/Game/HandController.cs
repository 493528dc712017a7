using BravoNor.Engine;
using BravoNor.Engine.Components;
using strange.extensions.signal.impl;
using UnityEngine;
using BravoNor.Common;

namespace BravoNor.Game
{
    /// <summary>
    /// Controls selection and dragging of cards in the local hand. The two selection methods differ
    /// only when the drag point is over no card: one deselects, the other keeps the current
    /// selection.
    /// </summary>
    public interface HandController
    {
        /// <summary>
        /// Supplies the hand view that the selection and drag methods below operate on.
        /// </summary>
        void SetView(LocalHandViewComponent view);

        /// <summary>
        /// Sets the selected card from the drag position, or deselects it if the position is not over a card.
        /// </summary>
        void SetSelectedCardFromDragPosition();

        /// <summary>
        /// Sets the selected card from the drag position. If the position is not over a card, then nothing happens.
        /// </summary>
        void UpdateSelectedCardFromDragPosition();

        /// <summary>
        /// Drags the currently selected card out of the hand, but does not set a target card.
        /// </summary>
        void DragCardOutOfHand();

        /// <summary>
        /// Stops dragging the selected card out of the hand.
        /// </summary>
        void StopDraggingCard();

        /// <summary>
        /// Resets the position of the dragged card so that it is under the drag point.
        /// </summary>
        void UpdateDraggedCardPosition();

        /// <summary>
        /// Drags the currently selected card back into the hand.
        /// </summary>
        void DragCardBackIntoHand();
    }
}
