/*
 * Moves a card from one lane view to another. SetData resolves both lane controllers from their
 * ids, so it must be called before the animation starts. On start, the card leaves the old lane,
 * the new lane's other cards are repositioned around the target slot and the card is added there,
 * while a tween slides it into its slot. When the tween ends, the card is told which lane type it
 * was played into and the animation completes.
 */
namespace BravoNor.Game
{
    using Core.Utilities;
    
    using Utilities;
    
    using Engine;
    using Engine.Components;
    
    using UnityEngine;

    public class MoveCardToLaneAnimation : EffectAnimation
    {
        [Inject]
        public TweenFactory TweenFactory
        {
            private get;
            set;
        }
        
        [Inject]
        public EntityViewMapper ViewMap
        {
            private get;
            set;
        }
        
        [Inject]
        public EntityModel EntityModel
        {
            private get;
            set;
        }

        private int CardId;
        private CardView CardView;
        private LaneViewController OldLane;
        private LaneViewController NewLane;
        private int OrderInNewLane;

        private bool IsComplete = false;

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
            CardView = ViewMap.GetViewObject<CardView>(CardId);
            GameObject cardGameObject = CardView.GetGameObject();

            Vector3 endPos = NewLane.GetLanePositionForCard(CardId, OrderInNewLane);
            float distance = Vector3.Distance(endPos, cardGameObject.transform.position);
            // Travel time is 0.05 seconds per unit of distance, so a card 20 units away takes 1
            // second, and a card already in place gets a zero-length tween.
            float time = distance * 0.05f;

            // Lane membership is updated before the tween starts, so both lanes lay out as if the
            // card had already arrived.
            OldLane.RemoveFromLane(CardView);
            NewLane.RepositionCardsExcluding(CardView, OrderInNewLane);
            NewLane.AddToLane(CardView, OrderInNewLane);

            LTDescr descriptor = TweenFactory.Move(cardGameObject, endPos, time);
            descriptor.setOnComplete(HandleCardArrivedAtPosition);
            descriptor.setEase(LeanTweenType.easeOutCubic);
            RunningTweens.Add(descriptor);
        }
			
        /// <summary>
        /// The lane type is read from the new lane's entity in EntityModel, looked up by the lane
        /// controller's id.
        /// </summary>
        private void HandleCardArrivedAtPosition()
        {
            Entity lane = EntityModel.GetEntityById(NewLane.GetLaneId());
            LaneType laneType = LaneUtils.GetLaneTypeFromEntity(lane);
            CardView.HandlePlayedToBoard(laneType);

            IsComplete = true;
            CompleteSignal.Dispatch(this);
        }

        public void SetData(int cardId, int targetLaneId, int oldLaneId, int orderInNewLane)
        {
            CardId = cardId;
            NewLane = ViewMap.GetViewObject<LaneViewController>(targetLaneId);
            OldLane = ViewMap.GetViewObject<LaneViewController>(oldLaneId);
            OrderInNewLane = orderInNewLane;
        }
    }
}
