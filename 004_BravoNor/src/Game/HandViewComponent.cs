/*
 * Unity view for one hand that supplies layout settings to HandPositioner and turns the positions
 * it computes into tween animations. It keeps two lists. The positioner's Cards list decides
 * layout slots, and OwnedCards decides which cards RepositionCards animates. A card is laid out
 * through AddCardToBeDrawn but is only moved once OwnCard has also been called. The card being
 * dragged, identified through the injected DragModel, gets the upscale and selected offset. Each
 * reposition cancels running tweens and then queues one TweenCardEffectAnimation per owned card at
 * the front of the EffectAnimationQueue.
 */
using System;
using System.Collections.Generic;
using BravoNor.Application;
using BravoNor.Engine;
using strange.extensions.mediation.impl;
using UnityEngine;
namespace BravoNor.Game
{
	public abstract class HandViewComponent : View, HandView, HandViewPositioningInfoProvider, ViewObject
	{
		public CardToolTipViewComponent SelectedCardToolTip;
		public GameObject SuperblockHandObject;

		/// <summary>
		/// Offset from this hand's world position where SetToPredrawPosition places a card before
		/// it is drawn.
		/// </summary>
		public Vector3 CardSpawnPoint;
		public NonEntityViewId ViewId = NonEntityViewId.AllyHand;
		public float TweenAnimationTime;
		public LeanTweenType TweenEasing = LeanTweenType.easeOutCubic;
		public Vector3 SelectedCardUpscale;
		public Vector3 SelectedCardOffset;
		public Vector3 SingleRowScale = new Vector3(0.3f, 0.3f, 0.3f);
		public Vector3 MultiRowScale = new Vector3(0.2f, 0.2f, 0.2f); 
		public Vector3 SmallMultiRowScale = new Vector3(0.23f, 0.23f, 0.23f); 
		public Vector3 SingleRowDistanceBetweenCards;
		public Vector3 MultiRowDistanceBetweenCards;
		public Vector3 SmallMultiRowDistanceBetweenCards;
		public float RowHeight;
		public float SmallRowHeight;
		public float MultiRowYOffset;
		public float ScreenEdgeThreshold = 2;
		public float ScreenEdgeOffsetX = 1;
		/// <summary>
		/// Example with the defaults: 5 cards split into two rows, and 9 cards switch to the small
		/// multi-row scale, spacing and row height.
		/// </summary>
		public int MaxCardsInSingleRow = 4;
		public int MaxCardsBeforeSmallerScale = 8;
		[HideInInspector]
		public float CardMidpointOffset = 0.45f;
		[HideInInspector]
		public float SingleRowCardHeight = 2;
		[HideInInspector]
		public float MultiRowCardHeight = 1.6f;
		public bool CenterSecondRow = true;

		protected HandPositioner HandPositioner;
		private readonly HandAnimationRunner AnimationRunner = new HandAnimationRunner();
		/// <summary>
		/// Cards this view animates; it is separate from HandPositioner.Cards, and RepositionCards
		/// iterates only this list.
		/// </summary>
		private readonly List<CardView> OwnedCards = new List<CardView>();
		private int HandId;
		private SuperblockHandView SuperblockHand;

		[Inject]
		public EffectAnimationFactory EffectAnimationFactory { private get; set; }
		
		[Inject]
		public EffectAnimationQueue EffectAnimationQueue { private get; set; }
		
		[Inject]
		public DragModel DragModel { private get; set; }
		
		[Inject]
		public ChannelLogger ChannelLogger { private get; set; }

		protected override void Awake()
		{
			base.Awake();

			if (SuperblockHandObject != null)
			{
				SuperblockHand = SuperblockHandObject.GetComponent<SuperblockHandView>();
			}

			// Created in Awake, so HandPositioner is null before then; OnDrawGizmos checks for
			// that.
			HandPositioner = new HandPositioner(this);
		}

		public List<CardView> CardsInHand
		{
			// Returns the positioner's live list, not a copy.
			get { return HandPositioner.Cards; }
		}

		public void SetData(Entity handEntity)
		{
			HandId = handEntity.Id;
		}

		public int GetHandId()
		{
			return HandId;
		}

		public void AddCardToBeDrawn(CardView card)
		{
			// HandPositioner.AddCard does not check for duplicates, so the check is done here.
			if (CardsInHand.Contains(card))
			{
				return;
			}

			HandPositioner.AddCard(card);
		}

		public int GetCardIdClosestToDragPosition(Vector3 dragPosition)
		{
			return HandPositioner.GetCardIdClosestToPosition(dragPosition);
		}

		public void SetToPredrawPosition(CardView card)
		{
			var transform = card.GetGameObject().GetComponent<Transform>();

			// Places the card at the spawn offset immediately, with no tween.
			transform.position = gameObject.transform.position + CardSpawnPoint;
		}

		public void SetSelectedCard(int cardId)
		{
			HandPositioner.SetSelectedCard(cardId);
		}
		
		public void RemoveFromHand(CardView card)
		{
			// The card leaves both lists before the remaining cards are re-laid out and animated.
			HandPositioner.RemoveCard(card);
			OwnedCards.Remove(card);

			RepositionCards();
		}

		public void RemoveAllCards()
		{
			// Clears both lists without repositioning or animating.
			HandPositioner.RemoveAllCards();
			OwnedCards.Clear();
		}

		public GameObject GetGameObject()
		{
			return gameObject;
		}

		public void RepositionCards()
		{
			HandPositioner.UpdatePositioning();

			// Running tweens are cancelled before new ones are queued, so each owned card gets a
			// single tween towards its updated target.
			AnimationRunner.CancelRunningCardAnimations();

			foreach(CardView card in OwnedCards)
			{
				AnimateCardIntoPosition(card);
			}
		}

		private void AnimateCardIntoPosition(CardView card)
		{
			if (card == null || card.GetGameObject() == null)
			{
				// Logs but does not return, so execution continues with the same card.
				ChannelLogger.LogError("GAME", "HandViewComponent attempting to start a TweenCardEffectAnimation with an empty card!");
			}

			var anim = EffectAnimationFactory.CreateEffectAnimation<TweenCardEffectAnimation>();
			Vector3 targetPosition = GetPositionForCardIncludingSelectedCardOffset(card);
				
			anim.MoveCardView = card;
			anim.TargetPosition = targetPosition;
			anim.TargetScale = GetScaleForCard(card);
			anim.TweenAnimationTime = TweenAnimationTime;
			anim.AlwaysYield = true;
			anim.Easing = TweenEasing;

			// Front of the queue, so these tweens run ahead of animations already waiting.
			EffectAnimationQueue.AddAnimationToFrontOfQueue(anim);

			AnimationRunner.Add(anim);
		}

		public Vector3 GetPositionForCardIncludingSelectedCardOffset(CardView card)
		{
			// A card counts as selected only while its entity id matches the one in DragModel.
			bool isSelected = card.GetCardEntityId() == DragModel.CardEntityId;
			return HandPositioner.GetPositionForCardIncludingSelectedCardOffset(card, isSelected);
		}

		public void OwnCard(CardView card)
		{
			if (OwnedCards.Contains(card))
			{
				return;
			}

			OwnedCards.Add(card);
		}

		public List<CardView> GetCardsInHand()
		{
			return CardsInHand;
		}

		public virtual SuperblockHandView GetSuperblockHand()
		{
			return SuperblockHand;
		}

		public void CallWhenIdle(Action callback)
		{
			// The callback runs through a coroutine started on this component.
			StartCoroutine(AnimationRunner.CallWhenIdle(callback));
		}

		public DrawCardsForHandAnimation CreateDrawCardAnimation(List<CardView> cards, EffectAnimationFactory animationFactory)
		{
			var animationFactoryComponent = GetComponent<DrawCardForHandAnimationFactory>();
			var animation = animationFactoryComponent.CreateAnimation(animationFactory, cards, this);
			return animation;
		}

		public DrawCardCalloutAnimation CreateDrawCardCalloutAnimation(CardView card, EffectAnimationFactory animationFactory)
		{
			var animationFactoryComponent = GetComponent<DrawCardForHandAnimationFactory>();
			var animation = animationFactoryComponent.CreateCalloutAnimation(animationFactory, card, this);
			return animation;
		}

		public DrawCardsForHandAnimation CreateDrawCardForMulliganAnimation(List<CardView> cards, EffectAnimationFactory animationFactory)
		{
			var animationFactoryComponent = GetComponent<DrawCardForMulliganAnimationFactory>();
			var animation = animationFactoryComponent.CreateAnimation(animationFactory, cards, this);
			return animation;
		}
		
		public RevealOneTimeEffectAnimation CreateRevealOneTimeEffectAnimation(EffectAnimationFactory animationFactory)
		{
			var animationFactoryComponent = GetComponent<RevealOneTimeEffectAnimationFactory>();
			var animation = animationFactoryComponent.CreateAnimation(animationFactory);
			return animation;
		}

		public CardToolTipViewComponent GetToolTip()
		{
			return SelectedCardToolTip;
		}

		public Vector3 GetScaleForCard(CardView card)
		{
			// The dragged card takes the selected upscale; every other card takes the row scale
			// for the current card count.
			return card == GetDraggedCard() ? SelectedCardUpscale : HandPositioner.GetCardScale();
		}

		public CardView FindCardInHand(int cardId)
		{
			// Returns the first card with the matching entity id, or null if none matches.
			CardView foundCard = null;
			foreach (var card in CardsInHand)
			{
				if (card.GetCardEntityId() == cardId)
				{
					foundCard = card;
					break;
				}
			}
			return foundCard;
		}

		public CardView GetDraggedCard()
		{
			var entityId = DragModel.CardEntityId;

			return FindCardInHand(entityId);
		}

		public int GetDraggedCardId()
		{
			var card = GetDraggedCard();
			return card != null ? card.GetCardEntityId() : -1;
		}

		public void CancelRunningCardAnimationForCards(IEnumerable<CardView> cards)
		{
			foreach (var card in cards)
			{
				CancelRunningCardAnimationForCard(card);
			}
		}
		
		public void CancelRunningCardAnimationForCard(CardView card)
		{
			AnimationRunner.CancelRunningCardAnimationForCard(card);
		}

		public CardView GetCardTappedAt(Vector3 pos)
		{
			CardView foundCard = null;
			foreach (var card in CardsInHand)
			{
				// The loop does not stop at the first hit, so where cards overlap, the one latest
				// in hand order wins.
				if (card.Overlaps(pos))
				{
					foundCard = card;
				}
			}

			return foundCard;
		}

		public Vector3 GetTargetCardPosition(CardView card)
		{
			// IndexOf gives -1 for a card not in the hand, which GetTargetCardPositionAt turns
			// into Vector3.zero.
			int index = CardsInHand.IndexOf(card);
			return GetTargetCardPositionAt(index);
		}

		public Vector3 GetTargetCardPositionAt(int index)
		{
			return HandPositioner.GetTargetCardPositionAt(index);
		}
		
		public virtual bool Overlaps(Vector2 point)
		{
			// Base hands report no overlap; subclasses may override this.
			return false;
		}
		
		public void MoveSuperblockIntoHand()
		{
			// Iterates a copy because sbHand.RemoveFromHand changes the superblock hand's list
			// during the loop.
			var superblockCardsCopy = new List<CardView>();
			var sbHand = GetSuperblockHand();
			superblockCardsCopy.AddRange(sbHand.GetCardsInHand());
			foreach (var card in superblockCardsCopy)
			{
				AddCardToBeDrawn(card);
				OwnCard(card);
				sbHand.RemoveFromHand(card);
			}

			// Repositions once after all cards are moved, not once per card.
			RepositionCards();
		}

		public void RemoveSuperblockCards()
		{
			GetSuperblockHand().RemoveAllCards();
		}

		public void OnDrawGizmos()
		{
			if (HandPositioner != null)
			{
				Gizmos.color = Color.red;
				HandPositioner.DrawGizmos();
			}
		}

		/// <summary>
		/// The getters below answer HandPositioner's layout queries by returning the inspector
		/// values unchanged.
		/// </summary>
		public int GetMaxCardsInSingleRow()
		{ return MaxCardsInSingleRow; }

		public Vector3 GetPosition()
		{ return transform.position; }

		public float GetMultiRowYOffset()
		{ return MultiRowYOffset; }

		public Vector3 GetSelectedCardOffset()
		{ return SelectedCardOffset; }

		public float GetScreenEdgeThreshold()
		{ return ScreenEdgeThreshold; }

		public float GetScreenEdgeOffsetX()
		{ return ScreenEdgeOffsetX; }

		public int GetMaxCardsBeforeSmallerScale()
		{ return MaxCardsBeforeSmallerScale; }

		public Vector3 GetSmallMultiRowScale()
		{ return SmallMultiRowScale; }

		public Vector3 GetSingleRowScale()
		{ return SingleRowScale; }

		public Vector3 GetSmallMultiRowDistanceBetweenCards()
		{ return SmallMultiRowDistanceBetweenCards; }

		public Vector3 GetMultiRowDistanceBetweenCards()
		{ return MultiRowDistanceBetweenCards; }

		public float GetMultiRowCardHeight()
		{ return MultiRowCardHeight; }

		public float GetCardMidpointOffset()
		{ return CardMidpointOffset; }

		public float GetSmallRowHeight()
		{ return SmallRowHeight; }

		public float GetRowHeight()
		{ return RowHeight; }

		public Vector3 GetSingleRowDistanceBetweenCards()
		{ return SingleRowDistanceBetweenCards; }

		public float GetSingleRowCardHeight()
		{ return SingleRowCardHeight; }

		public Vector3 GetMultiRowScale()
		{ return MultiRowScale; }
	}
}
