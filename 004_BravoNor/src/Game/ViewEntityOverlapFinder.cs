/*
 * Finds which entity views lie under a point and picks the one a tap or drag should act on.
 * GetOverlappedEntityIds builds an ordered list. It holds the overlapping card views in the first
 * lane whose view contains the point, then that lane's id, then a player id and a hand id. The
 * Top* methods walk that list in order, so cards win over their lane. Views are looked up per
 * entity through the injected view mapper. Each pooled query from the instance manager is returned
 * right after its search.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Queries;
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Game
{
	public class ViewEntityOverlapFinder
	{
		[Inject]
		public PlayableLocationEntityFinder LaneFinder { private get; set; }

		[Inject]
		public EntityViewMapper ViewMapper { private get; set; }

		[Inject]
		public EntityModel EntityModel { private get; set; }

		[Inject]
		public EntityFinder EntityFinder { private get; set; }

		[Inject]
		public InstanceManager InstanceManager { private get; set; }

		[Inject]
		public PlayCache PlayCache { private get; set; }

		public ViewEntityOverlapFinder() : base()
		{

		}

		#region API

		public virtual List<int> GetOverlappedEntityIds(Vector3 point)
		{
			var laneView = GetLaneViewAtTapPoint(point);
			var overlaps = new List<int>();

			if(null != laneView)
			{
				foreach(var card in laneView.GetCardViews())
				{
					if(card.Overlaps(point))
					{
						overlaps.Add(card.GetCardEntityId());
					}
				}

				// The lane id is added after its cards, so any overlapped card comes before the
				// lane in the scan order.
				overlaps.Add(laneView.GetLaneId());
			}

			var playerView = GetPlayerViewAtTapPoint(point);

			if(null != playerView)
			{
				overlaps.Add(playerView.GetPlayerId());
			}

			var handView = GetHandViewAtTapPoint(point);
			
			if (handView != null)
			{
				overlaps.Add(handView.GetHandId());
			}

			return overlaps;
		}

		/// <summary>
		/// Returns the first id whose entity has no Lane component. If every id is a lane, it
		/// returns the last one seen, and -1 for an empty list. Example: [12, 5(lane)] gives 12,
		/// and [5(lane)] gives 5.
		/// </summary>
		public virtual int GetTopTappedEntityId(IEnumerable<int> overlappedEntities)
		{
			var topOverlap = -1;
			foreach(var id in overlappedEntities)
			{
				var isALane = EntityModel.GetEntityById(id).HasComponent<Lane>();
				if(false == isALane)
				{
					return id;
				}
				topOverlap = id;
			}
			return topOverlap;
		}
		
		public virtual int GetTopDraggedEntityId(IEnumerable<int> overlappedEntities, int cardId)
		{
			var plays = this.PlayCache.GetPlaysForCard(cardId);

			// With no cached plays for the dragged card, the tap rules decide instead.
			if (null == plays)
			{
				return GetTopTappedEntityId(overlappedEntities);
			}
			// else

			return GetFirstValidTarget(overlappedEntities, plays);
		}

		/// <summary>
		/// Returns the first overlapped id that appears in the Targets of any play. Otherwise it
		/// returns the last id seen, or -1 when nothing overlaps. Example: ids [12, 5] with targets
		/// {5} give 5.
		/// </summary>
		private static int GetFirstValidTarget(IEnumerable<int> overlappedEntities, List<Play> plays)
		{			
			var topOverlap = -1;

			foreach (var id in overlappedEntities)
			{
				foreach(var play in plays)
				{
					if (play.Targets.Contains(id))
					{
						return id;
					}
				}				

				topOverlap = id;
			}
			return topOverlap;
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Only the first lane whose view overlaps is returned. Lanes whose mapped view is not a
		/// LaneViewController are skipped.
		/// </summary>
		private LaneViewController GetLaneViewAtTapPoint(Vector3 tapLocation)
		{
			var lanes = LaneFinder.FindLaneEntities();
			foreach(var lane in lanes)
			{
				var laneView = ViewMapper.GetViewObject(lane.Id) as LaneViewController;
				if (null == laneView) { continue; }

				if(laneView.Overlaps(tapLocation))
				{
					return laneView;
				}
			}
			return null;
		}

		private PlayerView GetPlayerViewAtTapPoint(Vector3 tapLocation)
		{
			var query = HasComponentQuery.GetInstance<Player>(InstanceManager);
			var players = EntityFinder.FindEntities(query);
			InstanceManager.Return(query);

			foreach(var player in players)
			{
				var playerView = ViewMapper.GetViewObject<PlayerView>(player.Id);
				if(playerView.Overlaps(tapLocation))
				{
					return playerView;
				}
			}

			return null;
		}

		private HandView GetHandViewAtTapPoint(Vector3 tapLocation)
		{
			// Searches entities with a Hand component. The mapped view must be a HandView, or the
			// entity is skipped.
			var query = HasComponentQuery.GetInstance<Hand>(InstanceManager);
			var players = EntityFinder.FindEntities(query);
			InstanceManager.Return(query);

			foreach (var player in players)
			{
				var handView = ViewMapper.GetViewObject(player.Id) as HandView;
				if (null == handView) { continue; }

				if (handView.Overlaps(tapLocation))
				{
					return handView;
				}
			}

			return null;
		}
		#endregion
	}
}
