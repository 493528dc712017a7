/*
 * Two views of one lane: the ally provider forwards straight to the LaneViewComponent's ally
 * highlights and the local player's cards, while the opponent provider first turns the local
 * player id into the other player's id through GetOpponentPlayerId, then asks for that player's
 * cards and enemy anchors.
 */
using System.Collections.Generic;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.Game
{
	public class AllyLaneViewElementProvider : LaneViewElementProvider
	{
		private readonly LaneViewComponent View;

		public AllyLaneViewElementProvider(LaneViewComponent view)
		{
			View = view;
		}

		public LaneHighlight GetFrontHighlight()
		{
			return View.GetAllyFrontLaneHighlight();
		}

		public LaneHighlight GetBackHighlight()
		{
			return View.GetAllyBackLaneHighlight();
		}

		public Vector3 GetHighlightMidpoint()
		{
			return View.GetAllyMidpoint();
		}

		public IEnumerable<CardView> GetCardsInLane(int localPlayerId)
		{
			return View.CardMap.GetOrCreateAndAddValue(localPlayerId);
		}

		/// <summary>
		/// Passes true so the ally front and back anchors are chosen.
		/// </summary>
		public Transform GetTargetTransform(int localPlayerId, int orderInLane)
		{
			return View.GetTargetTransform(true, localPlayerId, orderInLane);
		}
	}

	public class OpponentLaneViewElementProvider : LaneViewElementProvider
	{
		private readonly LaneViewComponent View;

		public OpponentLaneViewElementProvider(LaneViewComponent view)
		{
			View = view;
		}

		public LaneHighlight GetFrontHighlight()
		{
			return View.GetOpponentFrontLaneHighlight();
		}

		public LaneHighlight GetBackHighlight()
		{
			return View.GetOpponentBackLaneHighlight();
		}

		public Vector3 GetHighlightMidpoint()
		{
			return View.GetOpponentMidpoint();
		}

		public IEnumerable<CardView> GetCardsInLane(int localPlayerId)
		{
			// When CardMap holds no player other than localPlayerId, opponentId is -1 and that
			// value is used as the key.
			var opponentId = View.GetOpponentPlayerId(localPlayerId);
			return View.CardMap.GetOrCreateAndAddValue(opponentId);
		}

		public Transform GetTargetTransform(int localPlayerId, int orderInLane)
		{
			var opponentId = View.GetOpponentPlayerId(localPlayerId);
			return View.GetTargetTransform(false, opponentId, orderInLane);
		}
	}
}
