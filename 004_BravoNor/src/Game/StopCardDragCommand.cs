/*
 * Ends a local card drag at the release position. If a drag is active, it finds the entity under
 * the release point and builds gesture data for it. When that data has a valid order in the target
 * location, it dispatches EntityDraggedSignal. Listeners mark the data handled to accept the drop.
 * An unhandled drop sends the card back to its current location, and a handled drop dispatches the
 * success signal. The drag state is cleared afterwards in both cases.
 */
using System.Collections.Generic;
using strange.extensions.context.api;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using UnityEngine;
using BravoNor.Application;

namespace BravoNor.Game
{
    /// <summary>
    /// Tears down local drag state
    /// </summary>
    public class StopCardDragCommand : HeroesCommand
    {
        [Inject]
        public Vector3 ReleasePosition { private get; set; }

        [Inject]
        public DragModel DragModel { private get; set; }

        [Inject]
        public EntityDraggedSignal EntityDraggedSignal { private get; set; }

        [Inject]
        public EntityDraggedToPlaySuccessSignal EntityDraggedSuccessSignal { private get; set; }

        [Inject]
        public ViewEntityOverlapFinder ViewEntityOverlapFinder { private get; set; }

        [Inject]
        public ReturnCardToCurrentLocationSignal ReturnCardToCurrentLocationSignal { private get; set; }

        [Inject]
        public EntityGestureDataFactory GestureDataFactory { private get; set; }

        public override void Execute()
        {
            if (DragModel.IsDragging())
            {
                SendCardReleasedNotification();
                // Cleared only after the notification, because SendCardReleasedNotification reads
                // CardEntityId from the model.
                DragModel.ClearDragState();
            }
        }

        private void SendCardReleasedNotification()
        {
            List<int> overlappedEntityIds = ViewEntityOverlapFinder.GetOverlappedEntityIds(ReleasePosition);
            int overlappedEntityId = ViewEntityOverlapFinder.GetTopDraggedEntityId(overlappedEntityIds, DragModel.CardEntityId);

            var gestureData = GestureDataFactory.CreateGestureDataForEntity(overlappedEntityId, ReleasePosition);

            // An order of -1 means there is no drop slot; then no signal fires, the card is not
            // sent back here, and only the drag state is cleared.
            if (gestureData.OrderInTargetLocation != -1)
            {
                gestureData.SourceEntity = DragModel.CardEntityId;
                EntityDraggedSignal.Dispatch(gestureData);

                // Handled is read right after the dispatch, so listeners must set it during their
                // callback for the drop to count as accepted.
                if (!gestureData.Handled)
                {
                    ReturnCardToPreviousLocation();
                }
                else
                {
                    EntityDraggedSuccessSignal.Dispatch(gestureData);
                }
            }
        }

        private void ReturnCardToPreviousLocation()
        {
            ReturnCardToCurrentLocationSignal.Dispatch(DragModel.CardEntityId);
        }
    }
}
