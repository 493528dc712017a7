/*
 * Keeps the hand's cards in an ordered list and splits that list into one or two HandRow layouts,
 * rebuilding the split after every add or remove. The split depends only on how the card count
 * compares with the provider's single-row limit. Above that limit the top row takes the first
 * half, rounded up, and the bottom row takes the rest. Positions, scales and the row used for drag
 * lookups are all read back from these rows, so UpdatePositioning must run after the list changes
 * and before positions are queried.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace BravoNor.Game
{
	public class HandPositioner
	{
		/// <summary>
		/// Order in this list decides each card's row and slot; editing it directly, rather than
		/// through AddCard or RemoveCard, leaves the rows holding the previous split.
		/// </summary>
		public readonly List<CardView> Cards = new List<CardView>(10);
		private readonly HandViewPositioningInfoProvider ViewPositioningInfo;
		/// <summary>
		/// Row that held the selected card when SetSelectedCard last ran; null means no selection,
		/// and GetCardIdClosestToPosition then returns -1.
		/// </summary>
		private HandRow InteractiveRow;
		private readonly HandRow TopRow = new HandRow();
		private readonly HandRow BottomRow = new HandRow();
		public HandPositioner(HandViewPositioningInfoProvider view)
		{
			ViewPositioningInfo = view;
		}
		public void AddCard(CardView card)
		{
			AddCardToList(card);
			DistributeCardsToRows();
			UpdatePositioning();
		}
		private void AddCardToList(CardView card)
		{
			if (ShouldInsertCardInMiddleOfHand())
			{
				// Example: with a limit of 4 and 6 cards in hand, the 7th card goes in at index 3,
				// which after the insert is the last slot of the 4-card top row.
				int index = Cards.Count / 2;
				Cards.Insert(index, card);
				return;
			}

			Cards.Add(card);
		}
		private bool ShouldInsertCardInMiddleOfHand()
		{
			int totalCardCountAfterAdd = Cards.Count + 1;
			// IsMultiRow uses the count before the add, so the card that first pushes the hand
			// past the single-row limit is appended, not inserted.
			return IsMultiRow() && totalCardCountAfterAdd % 2 > 0;
		}
		private void DistributeCardsToRows()
		{
			// Both rows are emptied and refilled each time, so neither keeps a card that has left
			// Cards.
			TopRow.RemoveAllCards();
			BottomRow.RemoveAllCards();
			if (IsMultiRow())
			{
				var rowDividingIndex = GetRowDividingIndex();
				TopRow.AddCardsUpTo(Cards, rowDividingIndex);
				BottomRow.AddCardsFrom(Cards, rowDividingIndex);
			}
			else
				TopRow.AddAllCards(Cards);
		}
		public bool IsMultiRow()
		{
			return Cards.Count > ViewPositioningInfo.GetMaxCardsInSingleRow();
		}
		private int GetRowDividingIndex()
		{
			int extraToTopRow = 1;
			// Example: 7 cards gives (7 + 1) / 2 = 4, so indices 0–3 go to the top row and 4–6 to
			// the bottom; 6 cards splits 3 and 3.
			return (Cards.Count + extraToTopRow) / 2;
		}
		private HandRow GetRowAt(int cardIndex)
		{
			if (!IsMultiRow())
				return TopRow;

			var rowDividingIndex = GetRowDividingIndex();
			// Uses the same dividing index as DistributeCardsToRows, so index lookups agree with
			// row contents; an index of -1 falls into the top row.
			return cardIndex < rowDividingIndex ? TopRow : BottomRow;
		}
		public void RemoveCard(CardView card)
		{
			Cards.Remove(card);
			DistributeCardsToRows();
			UpdatePositioning();
		}
		public void RemoveAllCards()
		{
			// Empties the list and rows without recomputing positions.
			Cards.Clear();
			TopRow.RemoveAllCards();
			BottomRow.RemoveAllCards();
		}
		public void UpdatePositioning()
		{
			bool isMultiRow = IsMultiRow();

			if (isMultiRow)
			{
				// Same threshold as GetMultiRowCardScale, so the smaller scale and the smaller row
				// height switch together.
				bool isExtraSmall = Cards.Count > ViewPositioningInfo.GetMaxCardsBeforeSmallerScale();

				TopRow.Position = ViewPositioningInfo.GetPosition();
				// The top row is raised from the hand origin by the multi-row offset, and the
				// bottom row is placed one row height below it.
				TopRow.Position.y += ViewPositioningInfo.GetMultiRowYOffset();
				TopRow.SetValuesForMultiRow(ViewPositioningInfo, isExtraSmall);

				BottomRow.Position = TopRow.Position;
				BottomRow.Position.y -= isExtraSmall ? ViewPositioningInfo.GetSmallRowHeight() : ViewPositioningInfo.GetRowHeight();
				BottomRow.SetValuesForMultiRow(ViewPositioningInfo, isExtraSmall);
			}
			else
			{
				TopRow.Position = ViewPositioningInfo.GetPosition();
				TopRow.SetValuesForSingleRow(ViewPositioningInfo);
			}
		}
		public Vector3 GetTargetCardPositionAt(int index)
		{
			// An out-of-range index, including -1 for a card that is not found, yields
			// Vector3.zero instead of throwing.
			if (index < 0 || index >= Cards.Count)
				return Vector3.zero;

			var card = Cards[index];

			var row = GetRowAt(index);
			return row.GetCardPosition(card);
		}
		public Vector3 GetPositionForCardIncludingSelectedCardOffset(CardView card, bool isSelected)
		{
			int cardIndex = GetCardIndex(card.GetCardEntityId());
			Vector3 targetPosition = GetTargetCardPositionAt(cardIndex);
			if (isSelected)
			{
				// The edge nudge is computed from the card's unselected x before the selected
				// offset is added.
				targetPosition.x += GetScreenEdgeOffset(targetPosition.x);
				targetPosition += ViewPositioningInfo.GetSelectedCardOffset();
			}
			return targetPosition;
		}
		private float GetScreenEdgeOffset(float cardX)
		{
			float screenLeftMostX = Camera.main.ScreenToWorldPoint (Vector3.zero).x;
			// The right edge is taken as the mirror of the left edge, which matches the screen
			// only when the main camera view is centred on world x = 0.
			float screenRightMostX = screenLeftMostX * -1;

			// True when the card lies within the threshold of the left edge. Example: left edge
			// -8, threshold 2, card at -6.5 gives -1.5 > -2, so the card is pushed right.
			if (screenLeftMostX - cardX > (-1 * ViewPositioningInfo.GetScreenEdgeThreshold()))
			{
				return ViewPositioningInfo.GetScreenEdgeOffsetX();
			}
			else if (screenRightMostX - cardX < ViewPositioningInfo.GetScreenEdgeThreshold())
			{
				return -1 * ViewPositioningInfo.GetScreenEdgeOffsetX();
			}
			else
			{
				return 0f;
			}
		}
		public int GetCardIdClosestToPosition(Vector2 position)
		{
			if (InteractiveRow != null)
			{
				return InteractiveRow.GetCardIdClosestToPosition(position);
			}
			else
			{
				return -1;
			}
		}
		public void SetSelectedCard(int cardId)
		{
			// -1 clears the selection; otherwise the row is looked up from the card's current
			// index.
			if (cardId == -1)
			{
				InteractiveRow = null;
			}
			else
			{
				int cardIndex = GetCardIndex(cardId);
				var row = GetRowAt(cardIndex);
				InteractiveRow = row;
			}
		}
		private int GetCardIndex(int cardId)
		{
			for (int i = 0; i < Cards.Count; i++)
			{
				if (Cards[i].GetCardEntityId() == cardId)
					return i;
			}
			return -1;
		}
		public void DrawGizmos()
		{
			if (IsMultiRow())
			{
				TopRow.DrawGizmos();
				BottomRow.DrawGizmos();
			}
			else
			{
				TopRow.DrawGizmos();
			}
		}
		public Vector3 GetCardScale()
		{
			return IsMultiRow() ? GetMultiRowCardScale() : GetSingleRowCardScale();
		}
		private Vector3 GetSingleRowCardScale()
		{
			return ViewPositioningInfo.GetSingleRowScale();
		}
		private Vector3 GetMultiRowCardScale()
		{
			return Cards.Count > ViewPositioningInfo.GetMaxCardsBeforeSmallerScale() ? 
				ViewPositioningInfo.GetSmallMultiRowScale() : ViewPositioningInfo.GetMultiRowScale();
		}
	}
}
