/*
 * Mediates one lane view: SetView spawns its child views, subscribes to targeting, highlight and
 * discard signals, and gives the lane to three interaction controllers that share one combat
 * overlay controller. Signals choose the active InteractionController: a lane becoming a valid
 * target selects the lane-as-target controller, a lane becoming a playable location selects the
 * vacant or occupied controller, and a highlight deactivation stops it and falls back to the null
 * controller. Drag hover and gesture data ask that controller for a card order, while AddToLane,
 * RemoveFromLane and RepositionCardsExcluding keep the view's per-owner and flat card lists and
 * queue tweens to match.
 */
using strange.extensions.signal.impl;
using strange.extensions.context.api;
using BravoNor.Engine;
using BravoNor.Utilities;
using strange.extensions.mediation.impl;
using UnityEngine;
using System.Collections.Generic;
using BravoNor.Core.Utilities;
using System;

namespace BravoNor.Game
{
	public class LaneViewMediator : PositionedTarget, LaneViewController
	{
		[Inject] public DiscardFromPlaySignal DiscardSignal { private get; set; }
		[Inject] public EntityBecameValidAllyTargetSignal EntityBecameValidAllyTargetSignal { private get; set; }
		[Inject] public EntityBecameValidEnemyTargetSignal EntityBecameValidEnemyTargetSignal { private get; set; }
		[Inject] public DeactivateHighlightSignal DeactivateHighlightSignal { private get; set; }
		[Inject] public LaneBecamePlayableAllyLocationSignal BecameAllyLocationSignal { private get; set; }
		[Inject] public LaneBecamePlayableOpponentLocationSignal BecameOpponentLocationSignal { private get; set; }
		[Inject(ContextKeys.CONTEXT_VIEW)] public GameObject RootView { private get; set; }
		[Inject] public ResourceInstantiator ResourceInstantiator { private get; set; }
		[Inject] public GameModel GameModel { protected get; set; }
		[Inject] public EntityViewMapper EntityViewMapper { private get; set; }
		[Inject] public EffectAnimationFactory AnimationFactory { private get; set; }
		[Inject] public EffectAnimationQueue AnimationQueue { private get; set; }
		[Inject] public DragModel DragModel { private get; set; }
		[Inject] public TargetSelectionModel TargetSelectionModel { private get; set; }
		[Inject] public LaneCombatOverlayController CombatOverlayController { private get; set; }
		[Inject] public EntityUtils EntityUtils { private get; set; }
		[Inject] public ChannelLogger ChannelLogger { private get; set; }
		[Inject] public OccupiedLaneInteractionController OccupiedInteractionController { private get; set; }
		[Inject] public VacantLaneInteractionController VacantInteractionController { private get; set; }
		[Inject] public LaneAsTargetInteractionController LaneAsTargetInteractionController { private get; set; }

		/// <summary>
		/// Set by SetView, which casts to LaneViewComponent; every other member reads it, so
		/// SetView must run first.
		/// </summary>
		private LaneViewComponent View;

		/// <summary>
		/// Starts as the null controller and returns to it whenever an interaction ends, so Stop,
		/// Cancel and GetOrderAt can be called without a null check.
		/// </summary>
		private LaneInteractionController InteractionController = NullLaneInteractionController.Instance;

		public LaneViewMediator()
		{
		}

		private void RegisterListeners()
		{
			EntityBecameValidAllyTargetSignal.AddListener(HandleEntityBecameValidTarget);
			EntityBecameValidEnemyTargetSignal.AddListener(HandleEntityBecameValidTarget);
			DeactivateHighlightSignal.AddListener(HandleDeactivateHighlight);
			DiscardSignal.AddListener(HandleDiscard);
			BecameAllyLocationSignal.AddListener(HandleLaneBecamePlayableAllyLocation);
			BecameOpponentLocationSignal.AddListener(HandleLaneBecamePlayableOpponentLocation);
		}

		private void UnregisterListeners()
		{
			EntityBecameValidAllyTargetSignal.RemoveListener(HandleEntityBecameValidTarget);
			EntityBecameValidEnemyTargetSignal.RemoveListener(HandleEntityBecameValidTarget);
			DeactivateHighlightSignal.RemoveListener(HandleDeactivateHighlight);
			DiscardSignal.RemoveListener(HandleDiscard);
			BecameAllyLocationSignal.RemoveListener(HandleLaneBecamePlayableAllyLocation);
			BecameOpponentLocationSignal.RemoveListener(HandleLaneBecamePlayableOpponentLocation);
		}

		/// <summary>
		/// Child views are created before the controllers receive the view so the highlights exist;
		/// listeners are removed again through the one-shot DestroySignal handler.
		/// </summary>
		public void SetView(LaneView view)
		{
			View = (LaneViewComponent) view;
			View.CreateChildViews(ResourceInstantiator, RootView);
			View.DestroySignal.AddOnce(HandleViewDestroyed);
			RegisterListeners();

			CombatOverlayController.SetView(View);
			OccupiedInteractionController.SetView(View);
			OccupiedInteractionController.SetOverlayController(CombatOverlayController);
			VacantInteractionController.SetView(View);
			VacantInteractionController.SetOverlayController(CombatOverlayController);
			LaneAsTargetInteractionController.SetView(View);
			LaneAsTargetInteractionController.SetOverlayController(CombatOverlayController);
		}

		private void HandleViewDestroyed()
		{
			UnregisterListeners();
		}

		private void HandleDeactivateHighlight()
		{
			InteractionController.Stop();
			InteractionController = NullLaneInteractionController.Instance;
		}

		/// <summary>
		/// Shared by the ally and enemy target signals; only the lane whose id matches reacts.
		/// </summary>
		private void HandleEntityBecameValidTarget(int entityId)
		{
			if (View.GetLaneId() != entityId)
			{
				return;
			}

			InteractionController = LaneAsTargetInteractionController;
			InteractionController.Start();
		}

		private void HandleLaneBecamePlayableAllyLocation(int entityId)
		{
			HandleBecamePlayableLocation(entityId, View.AllyViewElementProvider);
		}

		private void HandleLaneBecamePlayableOpponentLocation(int entityId)
		{
			HandleBecamePlayableLocation(entityId, View.OpponentViewElementProvider);
		}

		/// <summary>
		/// The card being dragged, or else the one chosen for targeting, decides the mode: if its
		/// owner has no cards in this lane the vacant controller runs, otherwise the occupied one.
		/// The hover state machine and the controller get the same provider so both use the ally or
		/// opponent highlights.
		/// </summary>
		private void HandleBecamePlayableLocation(int entityId, LaneViewElementProvider viewElementProvider)
		{
			if (View.GetLaneId() != entityId)
			{
				return;
			}

			int sensitiveEntityId = DragModel.IsDragging() ?
				DragModel.CardEntityId : TargetSelectionModel.CardId;
			var cardsInGroup = GetCardsInSameGroupAsCard(sensitiveEntityId);
			if (cardsInGroup.Count == 0)
			{
				//no cards in lane, vacant interaction
				InteractionController = VacantInteractionController;
			}
			else
			{
				//cards in same lane, occupied interaction
				InteractionController = OccupiedInteractionController;
			}

			View.HoverState.SetHighlightProvider(viewElementProvider);
			InteractionController.SetHighlightProvider(viewElementProvider);
			InteractionController.Start();
		}

		/// <summary>
		/// Every lane mediator receives the discard; lanes not holding the card are left unchanged
		/// since List.Remove finds nothing.
		/// </summary>
		private void HandleDiscard(int cardId)
		{
			var cardView = EntityViewMapper.GetViewObject<CardView>(cardId);
			RemoveFromLane(cardView);
		}

		public GameObject GetGameObject()
		{
			return View.gameObject;
		}

		public bool Overlaps(Vector2 point)
		{
			return View.Overlaps(point);
		}

		/// <summary>
		/// Hover state updates first, even off the lane. Returns true only when the point is on the
		/// lane and the controller reports an order other than -1.
		/// </summary>
		public bool HandleCardHover(Vector2 cardPosition)
		{
			View.HoverState.Update(cardPosition);

			if (Overlaps(cardPosition))
			{
				var cardOrder = GetOrderForCardAtLocation(cardPosition);
				var inRange = !(cardOrder == -1);

				View.SetValidTargetOverlayHover();

				return inRange;
			}
			else
			{
				View.SetValidTargetOverlayNoHover();
			}
			return false;
		}

		public void SetTargetState(TargetState state)
		{ }

		public EntityGestureData CreateGestureData(Vector2 position)
		{
			return new EntityGestureData
			{
				TargetEntity = View.GetLaneId(),
				OrderInTargetLocation = GetOrderForCardAtLocation(position)
			};
		}

		public int GetLaneId()
		{
			return View.GetLaneId();
		}

		public List<CardView> GetCardViews()
		{
			return View.GetCardsInLane();
		}

		/// <summary>
		/// The card's owner id keys CardMap, so this returns that owner's whole list in this lane.
		/// </summary>
		public List<CardView> GetCardsInSameGroupAsCard(int cardId)
		{
			var ownerId = EntityUtils.GetOwnerId(cardId);
			return View.CardMap.GetOrCreateAndAddValue(ownerId);
		}

		public int GetOrderForCardAtLocation(Vector2 point)
		{
			//seems unnecessary to do multiple checks
			//trusting that input handler has done the setup already
			var order = InteractionController.GetOrderAt(point);
			return (int) order;
		}

		/// <summary>
		/// Example with an owner list of two cards: order 1 inserts between them, order 2 appends,
		/// and order 5 also appends; a negative order would make List.Insert throw. The flat list
		/// always gets the card at its end, so its order is arrival order, not lane order.
		/// </summary>
		public void AddToLane(CardView card, int orderInLane)
		{
			//end the interaction
			InteractionController.Cancel();
			InteractionController = NullLaneInteractionController.Instance;

			var ownerId = EntityUtils.GetOwnerId(card.GetCardEntityId());

			//add to local list
			var cardsInOwnerLane = View.CardMap.GetOrCreateAndAddValue(ownerId);
			if (orderInLane <= cardsInOwnerLane.Count)
			{
				cardsInOwnerLane.Insert(orderInLane, card);
			}
			else //edge-case robustness: use last position
			{
				cardsInOwnerLane.Add(card);
			}

			//add to aggregate list
			View.GetCardsInLane().Add(card);
		}

		/// <summary>
		/// Removes the card from every owner list without looking up its owner; List.Remove drops
		/// only the first match in each list.
		/// </summary>
		public void RemoveFromLane(CardView card)
		{
			foreach (var cards in View.CardMap.Values)
			{
				//remove from local list
				cards.Remove(card);
			}

			//remove from aggregate list
			View.GetCardsInLane().Remove(card);
		}

		public bool Contains(CardView card)
		{
			return View.GetCardsInLane().Contains(card);
		}

		/// <summary>
		/// Works on the flat list. Example with [A, B, C]: from B gives C, from C gives -1, and for
		/// an id not in the lane FindIndex gives -1, so the first card is returned.
		/// </summary>
		public int GetNextCardInLaneId(int currentCardId)
		{
			var currentCardIndex = GetCardInLaneIndex(currentCardId) + 1;
			if (currentCardIndex < View.GetCardsInLane().Count)
			{
				return View.GetCardsInLane()[currentCardIndex].GetCardEntityId();
			}
			else
			{
				return IntConstants.MinusOne;
			}

		}

		public void SetActiveCombatOverlay(bool isActive)
		{
			View.SetActiveCombatOverlay(isActive);
		}

		public void SetHoverHighlight()
		{
			View.SetValidTargetOverlayHover();
		}

		/// <summary>
		/// Mirror of the next lookup: from B gives A, from A gives -1, and an id not in the lane
		/// starts past the end, so the last card is returned; an empty lane gives -1.
		/// </summary>
		public int GetPrevCardInLaneId(int currentCardId)
		{
			var currentCardIndex = GetCardInLaneIndex(currentCardId);
			if (currentCardIndex < 0)
			{
				currentCardIndex = View.GetCardsInLane().Count;
			}
			var prevCardIndex = currentCardIndex - 1;
			if (prevCardIndex >= 0 && prevCardIndex < View.GetCardsInLane().Count)
			{
				return View.GetCardsInLane()[prevCardIndex].GetCardEntityId();
			}
			else
			{
				return IntConstants.MinusOne;
			}
		}

		private int GetCardInLaneIndex(int cardId)
		{
			return View.GetCardsInLane().FindIndex(cardView => cardView.GetCardEntityId() == cardId);
		}

		/// <summary>
		/// Walks the owner's list, skipping the excluded card and leaving slot excludedCardsOrder
		/// free for it; i is the slot each remaining card gets. Example with [A, B, C], B excluded
		/// at order 0: A goes to slot 1, B's step undoes its increment, and C goes to slot 2.
		/// </summary>
		public void RepositionCardsExcluding(CardView excludedCard, int excludedCardsOrder)
		{
			var ownerId = EntityUtils.GetOwnerId(excludedCard.GetCardEntityId());
			var cardsInSameLane = View.CardMap.GetOrCreateAndAddValue(ownerId);
			int i = 0;
			for (int j = 0; j < cardsInSameLane.Count; j++, i++)
			{
				var card = cardsInSameLane[j];
				if (card == excludedCard)
				{
					i--;
					continue;
				}

				if (i == excludedCardsOrder)
				{
					i++;
				}

				var position = GetLanePositionForCard(card.GetCardEntityId(), i);
				var animation = CreateCardRepositionAnimation(card, position);
				AnimationQueue.AddAnimationToFrontOfQueue(animation);
			}
		}

		/// <summary>
		/// A missing card is logged but the animation is still built, with scale one in place of
		/// the card's desired scale; each move tweens for half a second.
		/// </summary>
		private TweenCardEffectAnimation CreateCardRepositionAnimation(CardView card, Vector3 position)
		{
			if(card == null || card.GetGameObject() == null)
			{
				ChannelLogger.LogError("GAME", "LaneViewMediator attempting to start TweenCardEffectAnimation with empty card!");
			}
			var animation = AnimationFactory.CreateEffectAnimation<TweenCardEffectAnimation>();
			animation.AlwaysYield = true;
			animation.MoveCardView = card;
			animation.TargetPosition = position;
			animation.TargetScale = card == null ? Vector3.one : card.GetDesiredScale();
			animation.TweenAnimationTime = 0.5f;
			return animation;
		}

		/// <summary>
		/// Cards owned by the local player use the ally anchors and others the enemy anchors; slot
		/// mapping follows LaneViewComponent.GetTargetTransform.
		/// </summary>
		public Vector3 GetLanePositionForCard(int cardId, int orderInLane)
		{
			var ownerId = EntityUtils.GetOwnerId(cardId);
			var isLocalPlayer = GameModel.IsLocalPlayer(ownerId);
			var targetTransform = View.GetTargetTransform(isLocalPlayer, ownerId, orderInLane);
			return GetPosition(targetTransform);
		}

		public Vector3 GetPlayerDamagePosition(bool isLocal)
		{
			var transform = isLocal ? View.LocalPlayerDamageTargetPosition : View.OpponentPlayerDamageTargetPosition;
			return GetPosition(transform);
		}

		/// <summary>
		/// Unity's overloaded null comparison also treats a destroyed transform as null; either way
		/// the lane's own position is the fallback.
		/// </summary>
		private Vector3 GetPosition(Transform targetTransform)
		{
			return null != targetTransform ? targetTransform.position : View.transform.position;
		}

		public Vector3 GetTargetPosition(CardView attacker, LaneViewController location, DamageVisualUtility utils)
		{
			//always go to the center of the lane
			return View.transform.position;
		}
	}
}
