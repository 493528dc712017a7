/*
 * Lays out one row of hand cards around a centre point. Cards are kept in insertion order, with a
 * fixed spacing vector between neighbours. Positions are centred on Position, and the row's hit
 * area is a rectangle one spacing wide per card and Height tall, centred vertically at Position.y
 * plus RelativeY. SetValuesForSingleRow or SetValuesForMultiRow fills in spacing, height and
 * offset from a positioning provider, while Position has to be set separately. Hit tests and slot
 * positions both use the current card count, so adding or removing cards shifts every card's slot.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace BravoNor.Game
{
    public class HandRow
	{
        readonly List<CardView> Cards = new List<CardView>(5);
		public float Height;
        public float RelativeY;
        public Vector3 Position = Vector3.zero;
        public Vector3 DistanceBetweenCards = Vector3.zero;

		public HandRow ()
		{
		}

        public void AddCard (CardView card)
        {
            Cards.Add(card);
        }

        public void AddAllCards(IEnumerable<CardView> cards)
        {
            Cards.AddRange(cards);
        }

        /// <summary>
        /// Adds cards[0] through cards[index - 1]. Together with AddCardsFrom, this splits one list
        /// between two rows. For example, with 7 cards and index 4, one row gets the first 4 and
        /// the other gets the last 3. Index must not be larger than cards.Count.
        /// </summary>
        public void AddCardsUpTo(IList<CardView> cards, int index)
        {
            for(var i = 0; i < index; i++)
            {
                Cards.Add(cards[i]);
            }
        }

        /// <summary>
        /// Adds cards[index] to the end of the list. It adds nothing when index is at least
        /// cards.Count.
        /// </summary>
        public void AddCardsFrom(IList<CardView> cards, int index)
        {
            for (var i = index; i < cards.Count; i++)
            {
                Cards.Add(cards[i]);
            }
        }

        /// <summary>
        /// Removes only the first occurrence, and does nothing if the card is not in the row.
        /// </summary>
        public void RemoveCard(CardView card)
        {
            Cards.Remove(card);
        }

        public void RemoveAllCards()
        {
            Cards.Clear();
        }

        /// <summary>
        /// Returns -1 when the point is outside the area, which is always the case for an empty
        /// row, since its width is zero.
        /// </summary>
        public int GetCardIdClosestToPosition(Vector2 position)
        {
            var area = GetArea();
            if (!area.Contains(position))
                return -1;
            
            // Maps x to a card cell. For example, with 3 cards at spacing 2 around x 0, the area
            // runs from -3 to 3. For x -0.5, (2.5 / 6) * 3 = 1.25, which floors to index 1. The
            // range check guards float rounding at the edges.
            var index = Mathf.FloorToInt((position.x - area.xMin) / area.width * Cards.Count);
            if (index < 0 || index > Cards.Count - 1)
                return -1;
            
            var card = Cards[index];
            return card.GetCardEntityId();
        }

        public Vector3 GetCardPosition(CardView card)
        {
            var index = Cards.IndexOf(card);
            return GetCardPositionAt(index);
        }

        public Vector3 GetCardPositionAt(int index)
        {
            // Centres the row on Position. For example, with 3 cards, spacing (2,0,0) and Position
            // at the origin, the offset is (2,0,0), so the slots are at -2, 0 and 2. A card
            // missing from the row gets IndexOf -1 in GetCardPosition, which gives one spacing
            // left of slot 0.
            var cardCount = Math.Max(Cards.Count - 1, 0);
            var offset = DistanceBetweenCards * cardCount * 0.5f;
            var cardPosition = Position - offset + DistanceBetweenCards * index;
            return cardPosition;
        }

        public Rect GetArea()
        {
            // Each card owns a cell one spacing wide around its slot. For example, 3 cards at
            // spacing 2 give a width of 6, from -3 to 3, so slot -2 covers -3 to -1.
            var totalWidth = DistanceBetweenCards.x * Cards.Count;
            var area = new Rect();
            area.xMin = Position.x - totalWidth * 0.5f;
            area.xMax = area.xMin + totalWidth;
            area.yMin = Position.y + RelativeY - Height * 0.5f;
            area.yMax = area.yMin + Height;
            return area;
        }

        public void SetValuesForSingleRow(HandViewPositioningInfoProvider view)
        {
            DistanceBetweenCards = view.GetSingleRowDistanceBetweenCards();
            Height = view.GetSingleRowCardHeight();
            RelativeY = view.GetCardMidpointOffset();
        }

        /// <summary>
        /// isSmaller only switches the spacing. Height comes from the multi-row value, and
        /// RelativeY uses the same midpoint offset as the single-row setup.
        /// </summary>
        public void SetValuesForMultiRow(HandViewPositioningInfoProvider view, bool isSmaller)
        {
            DistanceBetweenCards = isSmaller ? view.GetSmallMultiRowDistanceBetweenCards() : view.GetMultiRowDistanceBetweenCards();
            Height = view.GetMultiRowCardHeight();
            RelativeY = view.GetCardMidpointOffset();
        }

        /// <summary>
        /// Outlines GetArea in the plane at Position.z. As with any Gizmos call, the lines only
        /// appear when this is called from a component's gizmo drawing callback.
        /// </summary>
        public void DrawGizmos()
        {
            var area = GetArea();

            var topLeft = new Vector3(area.xMin, area.yMin, Position.z);
            var bottomLeft = new Vector3(area.xMin, area.yMax, Position.z);
            var bottomRight = new Vector3(area.xMax, area.yMax, Position.z);
            var topRight = new Vector3(area.xMax, area.yMin, Position.z);

            Gizmos.DrawLine(topLeft, bottomLeft);
            Gizmos.DrawLine(bottomLeft, bottomRight);
            Gizmos.DrawLine(bottomRight, topRight);
            Gizmos.DrawLine(topRight, topLeft);
        }
    }
}
