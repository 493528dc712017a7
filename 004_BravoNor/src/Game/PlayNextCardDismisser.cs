/*
 * Dismisses when an entity is successfully dragged to play. Start subscribes to the injected
 * success signal and Stop unsubscribes.
 */
namespace BravoNor.Game
{
    public class PlayNextCardDismisser : GameEventDismisser
    {
        public PlayNextCardDismisser() {}

        [Inject]
        public EntityDraggedToPlaySuccessSignal DraggedSignal { private get; set; }

        public override void StartWaitingForDismissal() {
            DraggedSignal.AddListener(HandleEntityDragged);
        }

        /// <summary>
        /// The gesture data is ignored, so each successful drag while listening dispatches
        /// DismissSignal.
        /// </summary>
        private void HandleEntityDragged(EntityGestureData gestureData) {
            DismissSignal.Dispatch();
        }

        public override void StopWaitingForDismissal() {
            DraggedSignal.RemoveListener(HandleEntityDragged);
        }
    }
}
