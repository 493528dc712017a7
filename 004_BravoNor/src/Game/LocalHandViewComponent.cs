/*
 * Touch-driven view for the local player's hand. On Awake it caches its five required gestures,
 * the box collider used as the hand drag zone, and the targeter's 2D collider. The mediator reads
 * these gestures and calls the helpers here. The helpers decide whether a drag still counts as in
 * the hand, whether a point hits the targeter, and whether the selected-card tooltip shows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TouchScript.Gestures;
using BravoNor.Core.Utilities;
using Assets.Scripts.Utilities;

namespace BravoNor.Game
{
	[RequireComponent(typeof(PressGesture))]
	[RequireComponent(typeof(LongPressGesture))]
	[RequireComponent(typeof(PanGesture))]
	[RequireComponent(typeof(TapGesture))]
	[RequireComponent(typeof(ReleaseGesture))]
	[RequireComponent(typeof(BoxCollider))]
	public class LocalHandViewComponent : HandViewComponent, TargetableViewObject
	{
		/// <summary>
		/// This is the largest upward distance, in world units, from a card's hand position at
		/// which a drag still counts as in the hand.
		/// </summary>
		public float DragYThreshold = 0.6f;
		public float ReturnToHandAnimationTime = 0.25f;

		[HideInInspector]
		public PressGesture PressGesture;

		[HideInInspector]
		public LongPressGesture LongPressGesture;

		[HideInInspector]
		public PanGesture PanGesture;

		[HideInInspector]
		public TapGesture TapGesture;

		[HideInInspector]
		public ReleaseGesture ReleaseGesture;

		[HideInInspector]
		public BoxCollider HandDragZone;

		public Vector3 DragOffset;
		public Vector3 DragCollisionOffset;

		public bool AllowPanSelection;

		public GameObject Targeter;
		private BoxCollider2D TargetCollider;

		protected override void Awake()
		{
			base.Awake();

			PressGesture = GetComponent<PressGesture>();
			LongPressGesture = GetComponent<LongPressGesture>();
			PanGesture = GetComponent<PanGesture>();
			TapGesture = GetComponent<TapGesture>();
			ReleaseGesture = GetComponent<ReleaseGesture>();
			HandDragZone = GetComponent<BoxCollider>();
			// Targeter must be assigned in the inspector. If it has no BoxCollider2D,
			// TargetCollider stays null and Overlaps returns false.
			TargetCollider = Targeter.GetComponent<BoxCollider2D>();
		}

		public void CancelGestures()
		{
			PressGesture.Cancel();
			LongPressGesture.Cancel();
			PanGesture.Cancel();
			TapGesture.Cancel();
			ReleaseGesture.Cancel();
		}

		public void SetSelectionToolTipCard(int cardId)
		{
			if (SelectedCardToolTip == null)
			{
				return;
			}

			if (ShouldShowToolTipForCard(cardId))
			{
				SelectedCardToolTip.Show(cardId);
			}
			else
			{
				SelectedCardToolTip.Hide();
			}
		}

		private bool ShouldShowToolTipForCard(int cardId)
		{
			// -1 means no card, so the tooltip is hidden.
			return cardId != -1;
		}

		public bool IsPositionInHandZone(Vector3 pos)
		{
			// pos is a struct copy, so setting its z to the zone's center leaves the caller's
			// vector unchanged. Only x and y then decide containment.
			pos.z = HandDragZone.bounds.center.z;

			return HandDragZone.bounds.Contains(pos);
		}

		public bool ShouldDragCardFromHand(int cardId, Vector3 dragPosition)
		{
			CardView card = GetCardViewById(cardId);

			if (card == null)
			{
				// An id that matches no card in the hand reports the drag as not in the hand.
				return false;
			}

			Vector3 cardPosition = GetTargetCardPosition(card);

			// Only vertical distance counts. With the default 0.6, a card at y 1.0 dragged to y
			// 1.5 gives 0.5 and stays in the hand, while y 1.7 gives 0.7 and leaves it. A drag
			// below the card gives a negative distance, which is always under the threshold.
			float distance = dragPosition.y - cardPosition.y;
			return distance < DragYThreshold;
		}

		private CardView GetCardViewById(int cardId)
		{
			foreach (CardView card in CardsInHand)
			{
				if (card.GetCardEntityId() == cardId)
				{
					return card;
				}
			}

			return null;
		}

		public override bool Overlaps(Vector2 point)
		{
			return TargetCollider != null && TargetCollider.OverlapPoint(point);
		}

		public void SetSuperblockCardPlayability(CardPlayabilitySetter playabilitySetter)
		{
			List<CardView> cards = GetSuperblockHand().GetCardsInHand();

			foreach (CardView card in cards)
			{
				playabilitySetter.SetCardPlayability(card);
			}
		}

		public bool HandleCardHover(Vector2 cardPosition)
		{
			return Overlaps(cardPosition);
		}

		public void SetTargetState(TargetState state)
		{
		}

		public EntityGestureData CreateGestureData(Vector2 position)
		{
			// Only the hand's id is filled in, and the position argument is not used.
			return new EntityGestureData
			{
				TargetEntity = GetHandId()
			};
		}
	}
}
