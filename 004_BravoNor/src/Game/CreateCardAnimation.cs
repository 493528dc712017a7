/*
 * Effect animation that places an already created card view into its lane. On start it looks up
 * the card and lane views, moves the other cards in the lane aside and inserts the card at
 * OrderInLane. It then sets the card's position and runs the face-down or face-up played-to-board
 * handling for the lane type. Everything finishes inside OnStarted, so IsCompleted and CanYield
 * turn true together.
 */
using UnityEngine;
using BravoNor.Engine;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Components;

namespace BravoNor.Game
{
	public class CreateCardAnimation : EffectAnimation
	{
		public int CardId;
		public int LaneId;
		public int OrderInLane;
		public bool IsFaceDown;

		bool IsComplete = false;

		CardView CardView;

		[Inject]
		public EntityViewMapper ViewMap { private get; set; }

		[Inject]
		public EntityModel EntityModel { private get; set; }

		public override bool IsCompleted ()
		{
			return IsComplete;
		}

		public override bool CanYield()
		{
			return IsComplete;
		}

		protected override void OnStarted ()
		{
			CardView = ViewMap.GetViewObject<CardView>(CardId);
			ShowCard();
		}

		void ShowCard ()
		{
			var laneController = ViewMap.GetViewObject<LaneViewController>(LaneId);
			Vector3 position = laneController.GetLanePositionForCard(CardId, OrderInLane);
			// The other cards are repositioned before this card is added, with the card itself
			// left out of that pass.
			laneController.RepositionCardsExcluding(CardView, OrderInLane);
			laneController.AddToLane(CardView, OrderInLane);
			CardView.SetPosition(position);

			Entity laneEntity = EntityModel.GetEntityById(LaneId);
			LaneType laneType = LaneUtils.GetLaneTypeFromEntity(laneEntity);
			if (IsFaceDown)
			{
				CardView.HandlePlayedToBoardFaceDown(laneType);
			}
			else
			{
				CardView.HandlePlayedToBoard(laneType);
			}

			IsComplete = true;
			CompleteSignal.Dispatch(this);
		}
	}
}
