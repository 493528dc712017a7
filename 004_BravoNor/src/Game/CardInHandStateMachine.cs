/*
 * Runs the drag cycle of a card held in hand as a three-state machine: waiting, dragging over the
 * hand, and dragging over the board. Each drag event is forwarded to a generic state machine, and
 * that machine calls the HandController method registered for the current state. Initialize must
 * run before any Event call, because it registers every handler and sets the starting state.
 */
using BravoNor.Utilities;

namespace BravoNor.Game
{
    public class CardInHandStateMachine
    {
        private readonly GenericStateMachine<DragState, DragEvent> CardInHandDragStateMachine;

        /// <summary>
        /// The default constructor builds its own machine. The other constructor lets a caller pass
        /// in a machine, so one can be supplied from outside.
        /// </summary>
        public CardInHandStateMachine() : this(new GenericStateMachine<DragState, DragEvent>())
        {
        }

        public CardInHandStateMachine(GenericStateMachine<DragState, DragEvent> cardInHandDragStateMachine)
        {
            CardInHandDragStateMachine = cardInHandDragStateMachine;
        }

        public void Event(DragEvent dragEvent)
        {
            CardInHandDragStateMachine.Event(dragEvent);
        }

        public void Initialize(HandController handController)
        {
            CardInHandDragStateMachine.AddEventHandler(DragState.WaitingForInput, DragEvent.OnDragStarted, DragState.DraggingInHand, handController.SetSelectedCardFromDragPosition);

            // These three-argument registrations give no target state. The hand controller only
            // updates the selection or the card position while the drag continues in the same
            // area.
            CardInHandDragStateMachine.AddEventHandler(DragState.DraggingInHand, DragEvent.OnDragOverHand, handController.UpdateSelectedCardFromDragPosition);
            CardInHandDragStateMachine.AddEventHandler(DragState.DraggingInHand, DragEvent.OnDragOverPlayfield, DragState.DraggingOnBoard, handController.DragCardOutOfHand);
            // A release in either drag state goes back to WaitingForInput through
            // StopDraggingCard. This is the only way back to the waiting state.
            CardInHandDragStateMachine.AddEventHandler(DragState.DraggingInHand, DragEvent.OnDragReleased, DragState.WaitingForInput, handController.StopDraggingCard);

            CardInHandDragStateMachine.AddEventHandler(DragState.DraggingOnBoard, DragEvent.OnDragOverPlayfield, handController.UpdateDraggedCardPosition);
            CardInHandDragStateMachine.AddEventHandler(DragState.DraggingOnBoard, DragEvent.OnDragOverHand, DragState.DraggingInHand, handController.DragCardBackIntoHand);
            CardInHandDragStateMachine.AddEventHandler(DragState.DraggingOnBoard, DragEvent.OnDragReleased, DragState.WaitingForInput, handController.StopDraggingCard);

            // This is set after every handler is registered. From here, only OnDragStarted has a
            // handler, so a drag must start before any other event does anything.
            CardInHandDragStateMachine.CurrentState = DragState.WaitingForInput;
        }

        public enum DragState
        {
            WaitingForInput,
            DraggingInHand,
            DraggingOnBoard,
        }

        public enum DragEvent
        {
            OnDragStarted,
            OnDragOverHand,
            OnDragOverPlayfield,
            OnDragReleased,
        }
    }
}
