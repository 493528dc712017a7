/*
 * Scene view for one lane: it holds the anchor transforms for the ally and enemy front and back
 * spots, spawns the four spot highlights and a combat overlay, and keeps the lane's cards both per
 * owner in CardMap and in one flat list. The constructor builds the hover state machine and the
 * ally and opponent element providers around this instance; Awake fetches the drop-area collider
 * and terrain state controller. CreateChildViews must run before any highlight getter or midpoint
 * is used, and the mediator edits the card lists while this class answers position and grouping
 * queries from them.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Utilities;
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
	public class LaneViewComponent : View, LaneView
	{
		private const string LANE_HIGHLIGHT_PREFAB_PATH = "Prefabs/UI/Game/LaneSpotHighlight";
		private const string LANE_COMBAT_OVERLAY_PREFAB_PATH = "Prefabs/UI/Game/LaneCombatOverlay";

		public readonly LaneHoverStateMachine HoverState;
		/// <summary>
		/// Set in the inspector; only read back through GetCombatOrderIndex.
		/// </summary>
		public int CombatOrderIndex;
		public Transform FrontEnemyPosition;
		public Transform BackEnemyPosition;
		public Transform BackAllyPosition;
		public Transform FrontAllyPosition;
		public GameObject ValidTargetOverlay;
		public Transform OpponentPlayerDamageTargetPosition;
		public Transform LocalPlayerDamageTargetPosition;
		public GameObject ActiveCombatOverlay;

		/// <summary>
		/// Added only to the ally midpoint in GetAllyMidpoint; the opponent midpoint gets no
		/// offset.
		/// </summary>
		public Vector3 PositionMidpointOffset = new Vector3(0f, -0.275f, -1f);
		public Color ValidTargetOverlayDefaultColor = Color.white;
		public Color ValidTargetOverlayHoverColor = Color.green;
		public float LaneSpotHighlightDepthOffset = 2.7f;
		public Vector3 LaneCombatOverlayOffset = new Vector3(0f, -2.5f, 2f);

		/// <summary>
		/// Taken from this object in Awake; Overlaps tests drag points against it, so the lane
		/// object needs a Collider2D.
		/// </summary>
		private Collider2D DropAreaCollider;
		private LaneViewStateController LaneViewStateController;
		private LaneCombatOverlay LaneCombatOverlay;
		private LaneHighlight AllyFrontHighlight;
		private LaneHighlight AllyBackHighlight;
		private LaneHighlight OpponentFrontHighlight;
		private LaneHighlight OpponentBackHighlight;

		public readonly LaneViewElementProvider AllyViewElementProvider;
		public readonly LaneViewElementProvider OpponentViewElementProvider;

		//cache for all cards. ready access to cards in lane for search and other operations.
		private readonly List<CardView> CardsInLanePool = new List<CardView>();

		//map from local and remote players to cards in lane
		public readonly Dictionary<int, List<CardView>> CardMap = new Dictionary<int, List<CardView>>();

		public readonly Signal DestroySignal = new Signal();

		/// <summary>
		/// Stays -1 until SetLaneId runs; mediators compare it with entity ids from signals to
		/// decide whether an event concerns this lane.
		/// </summary>
		private int LaneId = -1;

		public LaneViewComponent()
		{
			HoverState = new LaneHoverStateMachine(this);
			AllyViewElementProvider = new AllyLaneViewElementProvider(this);
			OpponentViewElementProvider = new OpponentLaneViewElementProvider(this);
		}

		protected override void Awake()
		{
			base.Awake();

			DropAreaCollider = GetComponent<Collider2D>();
			LaneViewStateController = BravoNor.Game.LaneViewStateController.GetInstance(gameObject);
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();

			DestroySignal.Dispatch();
		}

		/// <summary>
		/// The hover state machine starts with the ally provider; the mediator swaps it when the
		/// lane becomes a playable opponent location.
		/// </summary>
		public void CreateChildViews(ResourceInstantiator resourceInstantiator, GameObject parent)
		{
			AllyFrontHighlight = CreateLaneHighlight(resourceInstantiator, parent, FrontAllyPosition);
			AllyBackHighlight = CreateLaneHighlight(resourceInstantiator, parent, BackAllyPosition);
			OpponentFrontHighlight = CreateLaneHighlight(resourceInstantiator, parent, FrontEnemyPosition);
			OpponentBackHighlight = CreateLaneHighlight(resourceInstantiator, parent, BackEnemyPosition);
			LaneCombatOverlay = CreateCombatOverlay(resourceInstantiator, parent);

			HoverState.SetHighlightProvider(AllyViewElementProvider);
		}

		/// <summary>
		/// Example: an anchor at z 0 gives a highlight at z 2.7 with the default offset, while x
		/// and y match the anchor.
		/// </summary>
		private LaneHighlight CreateLaneHighlight(ResourceInstantiator resourceInstantiator, GameObject parent, Transform location)
		{
			var highlight = resourceInstantiator.InstantiatePrefab<LaneHighlight>(LANE_HIGHLIGHT_PREFAB_PATH, parent);

			var position = location.position;
			position.z += LaneSpotHighlightDepthOffset;
			highlight.transform.position = position;

			return highlight;
		}

		private LaneCombatOverlay CreateCombatOverlay(ResourceInstantiator resourceInstantiator, GameObject parent)
		{
			var overlay = resourceInstantiator.InstantiatePrefab<LaneCombatOverlay>(LANE_COMBAT_OVERLAY_PREFAB_PATH, parent);
			overlay.transform.position = gameObject.transform.position + LaneCombatOverlayOffset;
			return overlay;
		}

		public void SetLaneId(int laneId)
		{
			LaneId = laneId;
		}

		public void SetTerrainType(Entity lane)
		{
			LaneViewStateController.SetState(lane);
		}

		public List<CardView> GetCardsInLane()
		{
			return CardsInLanePool;
		}

		/// <summary>
		/// Showing or hiding also resets the color to the default, so a hover color does not
		/// persist into the next time the overlay appears.
		/// </summary>
		public void SetValidTargetOverlay(bool isValidTarget)
		{
			if (ValidTargetOverlay != null)
			{
				ValidTargetOverlay.SetActive(isValidTarget);

				SetValidTargetOverlayColor(ValidTargetOverlayDefaultColor);
			}
		}

		public void SetValidTargetOverlayHover()
		{
			SetValidTargetOverlayColor(ValidTargetOverlayHoverColor);
		}

		/// <summary>
		/// Does nothing when the overlay object or its SpriteRenderer is missing.
		/// </summary>
		private void SetValidTargetOverlayColor(Color color)
		{
			if (ValidTargetOverlay != null)
			{
				var highlight = ValidTargetOverlay.GetComponent<SpriteRenderer>();
				if (highlight != null)
				{
					highlight.color = color;
				}
			}
		}

		public void SetValidTargetOverlayNoHover()
		{
			SetValidTargetOverlayColor(ValidTargetOverlayDefaultColor);
		}

		public void SetActiveCombatOverlay(bool isActive)
		{
			if (ActiveCombatOverlay != null)
			{
				ActiveCombatOverlay.SetActive(isActive);
			}
		}

		public int GetLaneId()
		{
			return LaneId;
		}

		public int GetCombatOrderIndex()
		{
			return CombatOrderIndex;
		}

		public GameObject GetGameObject()
		{
			return this.gameObject;
		}

		public bool Overlaps(Vector2 position)
		{
			return DropAreaCollider.OverlapPoint(position);
		}

		public LaneHighlight GetAllyFrontLaneHighlight()
		{
			return AllyFrontHighlight;
		}

		public LaneHighlight GetAllyBackLaneHighlight()
		{
			return AllyBackHighlight;
		}

		public LaneHighlight GetOpponentFrontLaneHighlight()
		{
			return OpponentFrontHighlight;
		}

		public LaneHighlight GetOpponentBackLaneHighlight()
		{
			return OpponentBackHighlight;
		}

		public Vector3 GetOpponentMidpoint()
		{
			return OpponentBackHighlight.transform.Midpoint(OpponentFrontHighlight.transform);
		}

		public Vector3 GetAllyMidpoint()
		{
			return AllyFrontHighlight.transform.Midpoint(AllyBackHighlight.transform) + PositionMidpointOffset;
		}

		public LaneCombatOverlay GetCombatOverlay()
		{
			return LaneCombatOverlay;
		}

		/// <summary>
		/// A card lands in the back row when its order is above zero or the player's list is empty,
		/// otherwise in front. Example: the first card into an empty lane at order 0 goes to the
		/// back spot; a card at order 0 when one card is present goes to the front spot.
		/// </summary>
		public Transform GetTargetTransform(bool isLocalCard, int playerId, int orderInLane)
		{
			var cardList = CardMap.GetOrCreateAndAddValue(playerId);
			var isBackRow = orderInLane > 0 || cardList.Count == 0;
			if (isLocalCard)
			{
				return isBackRow ? BackAllyPosition : FrontAllyPosition;
			}
			else
			{
				return isBackRow ? BackEnemyPosition : FrontEnemyPosition;
			}
		}

		/// <summary>
		/// Returns the first CardMap key that differs from playerId, or -1 when there is none; with
		/// more than two keys the dictionary's enumeration order decides.
		/// </summary>
		public int GetOpponentPlayerId(int playerId)
		{
			foreach (var ownerId in CardMap.Keys)
			{
				if (ownerId != playerId)
				{
					return ownerId;
				}
			}
			return -1;
		}

		/// <summary>
		/// Returns the size of whichever owner list contains the card, or 0 when no list holds it.
		/// </summary>
		public int GetNumCardsInSameGroup(int cardId)
		{
			foreach (var cards in CardMap.Values)
			{
				var numCards = cards.Count;
				for (int cardIndex = 0; cardIndex < numCards; cardIndex++)
				{
					var card = cards[cardIndex];
					if (card.GetCardEntityId() == cardId)
					{
						return numCards;
					}
				}
			}
			return 0;
		}
	}
}
