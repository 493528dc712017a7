/*
 * Swaps a card's view for its transformed replacement in one step. The old view is removed from
 * its lane and deleted, and the view preloaded as its replacement takes over its id, position and
 * place in the lane. Completion is dispatched synchronously at the end of OnStarted.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using UnityEngine;

namespace BravoNor.Game
{
	public class TransformCardAnimation : EffectAnimation
	{
		public int TransformedCardId;
		public int CardId;
		public int LaneId;
		public int OrderInLane;

		private bool IsComplete;

		[Inject]
		public EntityViewMapper ViewMap { private get; set; }

		[Inject]
		public CardViewDeleter CardDeleter { private get; set; }

		[Inject]
		public EntityModel EntityModel { private get; set; }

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
			LaneViewController lane = ViewMap.GetViewObject<LaneViewController>(LaneId);
			CardView oldCardView = ViewMap.GetViewObject<CardView>(CardId);
			// The position is read before the old view is deleted, so the new card appears where
			// the old one was.
			Vector3 oldCardPosition = oldCardView.GetGameObject().transform.position;
			RemoveOldCard(lane, oldCardView);
			ShowNewCard(oldCardPosition, lane);

			IsComplete = true;
			CompleteSignal.Dispatch(this);
		}

		private void RemoveOldCard(LaneViewController lane, CardView oldCardView)
		{
			lane.RemoveFromLane(oldCardView);
			CardDeleter.DeleteCard(oldCardView);
		}

		private void ShowNewCard(Vector3 position, LaneViewController lane)
		{
			CardView newCardView = ViewMap.GetToReplaceViewObject<CardView>(CardId);
			// The replacement moves from the to-replace map into the main map under the same id,
			// so later lookups by CardId find the new view.
			ViewMap.RemoveToReplaceViewObject(CardId);
			ViewMap.AddViewObject(CardId, newCardView);

			newCardView.SetPosition(position);

			lane.AddToLane(newCardView, OrderInLane);

			var laneEntity = EntityModel.GetEntityById(LaneId);
			LaneType laneType = LaneUtils.GetLaneTypeFromEntity(laneEntity);
			// The lane type, taken from the lane's entity, tells the new card what kind of lane it
			// was played into.
			newCardView.HandlePlayedToBoard(laneType);
		}
	}
}
