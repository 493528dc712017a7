/*
 * Places views for cards that already sit in lanes. It finds every entity with a Card component
 * that is in a lane and loads their views in one batch task. It then puts each view at its lane
 * slot and transforms it for the board. The command is retained while loading and released once
 * the batch callback has placed every view, or at once when no cards are found.
 */
using System;
using System.Collections.Generic;
using BravoNor.Application;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Queries;
using UnityEngine;

namespace BravoNor.Game
{
	public class CreateViewsForExistingCardsCommand : TimedCommand
	{
		/// <summary>
		/// Unlike the board-ability command, this query is an instance field, built anew for each
		/// command object.
		/// </summary>
		readonly EntityQuery CardsInLaneQuery = CreateCardsInLaneQuery();
		private LoadCardsTask ActiveLoadTask;

		[Inject]
		public EntityViewMapper EntityMap { private get; set; }

		[Inject]
		public EntityFinder Finder { private get; set; }

		[Inject]
		public CardTypeUtils CardTypeUtils { private get; set; }

		[Inject]
		public EntityUtils EntityUtils { private get; set; }

		[Inject]
		public EntityModel EntityModel { private get; set; }

		[Inject]
		public LoadCardsTaskFactory LoadCardsTaskFactory { private get; set; }

		protected override void OnExecute()
		{
			Retain();

			List<Entity> cards = Finder.FindEntities (CardsInLaneQuery);

			// With no cards there is nothing to load, so the retain is undone right away.
			if (cards.Count == 0)
			{
				Release ();
				return;
			}

			// Ids are copied into a list sized to the card count, and the same list is passed as
			// the callback state, so HandleCardViewsCreated walks exactly these ids.
			List<int> cardIds = new List<int> (cards.Count);
			for (int i = 0; i < cards.Count; i++)
			{
				cardIds.Add(cards[i].Id);
			}

			ActiveLoadTask = LoadCardsTaskFactory.CreateLoadCardsTask(cardIds, HandleCardViewsCreated, cardIds);
			ActiveLoadTask.Start();
		}

		void HandleCardViewsCreated (object obj)
		{
			var cardIds = (List<int>)obj;
			for (int i = 0; i < cardIds.Count; i++)
			{
				int cardId = cardIds[i];
				HandleCardViewCreated (cardId, EntityMap.GetViewObject<CardView>(cardId));
			}

			ActiveLoadTask = null;
			Release ();
		}

		void HandleCardViewCreated(int cardId, CardView cardView)
		{
			// Each card's lane and slot come from EntityUtils; the slot picks both the world
			// position and the insertion order in the lane controller.
			int laneId = EntityUtils.GetLaneIdForFighter(cardId);
			LaneViewController laneController = EntityMap.GetViewObject<LaneViewController> (laneId);
			int positionInLane = EntityUtils.GetPositionInLane (cardId);
			Vector3 cardPosition = laneController.GetLanePositionForCard (cardId, positionInLane);
			bool cardIsFaceDown = CardTypeUtils.IsType<FaceDown>(cardId);

			// The position is written straight to the transform here, whereas CreateCardAnimation
			// calls SetPosition and repositions neighbouring cards first.
			cardView.GetGameObject ().transform.position = cardPosition;
			laneController.AddToLane(cardView, positionInLane);

			Entity laneEntity = EntityModel.GetEntityById(laneId);
			LaneType laneType = LaneUtils.GetLaneTypeFromEntity(laneEntity);
			cardView.TransformOnBoard (cardIsFaceDown, laneType);
		}

		static EntityQuery CreateCardsInLaneQuery()
		{
			// All-of query: an entity must both have the Card component and be in a lane.
			CompositeAllQuery query = new CompositeAllQuery();
			query.AddQuery(new HasComponentQuery(typeof(Card)));
			query.AddQuery(new InLaneQuery());
			return query;
		}
	}
}
