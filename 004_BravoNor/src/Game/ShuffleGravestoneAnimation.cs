/*
 * Moves a card view from one lane to another in one step, with no tween, and then reports
 * completion. SetData resolves both lane controllers from their ids through the injected view
 * mapper, so it must run after injection and before the animation starts.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine.Components;

namespace BravoNor.Game
{
    public class ShuffleGravestoneAnimation : EffectAnimation
    {
        public CardView Card;
        public LaneViewController OldLane;
        public LaneViewController NewLane;
        public int OrderInNewLane;
        private bool IsComplete;

        [Inject]
        public EntityViewMapper ViewMap { private get; set; }

        [Inject]
        public EntityUtils EntityUtils { private get; set; }

        public override bool IsCompleted()
        {
            return IsComplete;
        }

        public override bool CanYield()
        {
            return IsComplete;
        }

        protected override void OnStarted()
        {
            int entityId = Card.GetCardEntityId();
            // The target position is read from the new lane before the card is added to it.
            UnityEngine.Vector3 targetPosition = NewLane.GetLanePositionForCard(entityId, 1);

            // The lane type is looked up before the move so the card frame's ground sprite can be
            // set to match the destination lane.
            LaneType newLaneType = EntityUtils.GetLaneType(NewLane.GetLaneId());
            OldLane.RemoveFromLane(Card);
            NewLane.AddToLane(Card, OrderInNewLane);
            Card.GetGameObject().transform.position = targetPosition;
            Card.GetFrame().SetGroundSprite(newLaneType);

            IsComplete = true;
            CompleteSignal.Dispatch(this);
        }

        public void SetData(CardView cardView, int targetLaneId, int oldLaneId, int orderInNewLane)
        {
            Card = cardView;
            NewLane = ViewMap.GetViewObject<LaneViewController>(targetLaneId);
            OldLane = ViewMap.GetViewObject<LaneViewController>(oldLaneId);
            OrderInNewLane = orderInNewLane;
        }
    }
}
