/*
 * Places a page of game CardViews into a Rows by Columns grid inside PageBounds, scaling each card
 * from its BoxCollider2D size, either to fit its cell or by a fixed override. CalcExtents must run
 * before LayoutPage, because the cell sizes and start offset it caches stay zero until then.
 * AddCard and RemoveCard keep Full in step with the capacity Rows * Columns. SetVisible moves all
 * cards between PageBounds and HidePoint, and LayoutPage then reuses that choice as its parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BravoNor.Game;
using UnityEngine;
using CardView = BravoNor.Game.CardView;

namespace BravoNor.UI
{
    public class CardPageLayout
    {
        public int Rows;

        public int Columns;

        public bool Full { get; private set; }

        public Vector2 Padding; // padding around each card

        public Vector2 CardScaleOverride; // override automatic card scaling
        public bool AutoScale; // sets the scale for cards so cards are sized to fit the page's element area
        public bool PreserveAspect; // keeps the scale XY proportions the same

        public RectTransform PageBounds;

        public Transform HidePoint;

        private float PageWidth;
        private float PageHeight;
        private float ElementWidth;
        private float ElementHeight;
        private Vector3 ElementStartOffset;

        private Transform ActiveAttachPoint;

        private readonly List<CardView> CardViews = new List<CardView>();

        public void CalcExtents()
        {
            PageWidth = PageBounds.rect.width;
            PageHeight = PageBounds.rect.height;

            ElementWidth = PageWidth / Columns;
            ElementHeight = PageHeight / Rows;

            // This offset is subtracted from each cell position: a 600 by 400 page with 3 columns
            // and 2 rows gives 200 by 200 cells, and with a zero anchored position, row 0 column 0
            // lands at (0,0) - (-100,100) = (100,-100).
            ElementStartOffset = PageBounds.anchoredPosition3D + new Vector3(-ElementWidth / 2f, ElementHeight / 2f, 0);
        }

        public CardView GetOverlappingCard(Vector2 position)
        {
            foreach (var cardView in CardViews)
            {
                // Returns the first overlapping card in the order cards were added, or null if
                // none overlaps.
                if (cardView.Overlaps(position))
                {
                    return cardView;
                }
            }
            return null;
        }

        public bool HasCard(CardView view)
        {
            return CardViews.Contains(view);
        }

        public bool AddCard(CardView view)
        {
            // No duplicate check is made here; HasCard is separate.
            if (Full)
                return false;
            CardViews.Add(view);
            Full = CardViews.Count == Rows * Columns;
            return true;
        }

        public bool RemoveCard(CardView view)
        {
            bool rval = CardViews.Remove(view);
            Full = CardViews.Count == Rows * Columns;
            return rval;
        }

        public void SetVisible(bool visible)
        {
            ActiveAttachPoint = visible ? PageBounds : HidePoint;
            foreach (var view in CardViews)
            {
                view.GetGameObject().transform.SetParent(ActiveAttachPoint, false);
            }
        }

        public void LayoutPage()
        {
            if (CardViews.Count == 0)
                return;

            // Falls back to PageBounds when SetVisible has not run yet.
            if (ActiveAttachPoint == null)
                ActiveAttachPoint = PageBounds;

            int index;
            for (int row = 0; row < Rows; row++)
            {
                for (int column = 0; column < Columns; column++)
                {
                    index = row * Columns + column;
                    if (index >= CardViews.Count)
                        return;

                    CardView card = CardViews[index];
                    Vector2 bsize = card.GetGameObject().GetComponent<BoxCollider2D>().size;
                    
                    // With AutoScale, a cell 200 wide and a collider 80 wide with padding 20 give
                    // a scale of 200 / 100 = 2; PreserveAspect then uses the smaller of X and Y
                    // for both, and Z copies X.
                    float useScaleX = AutoScale ? ElementWidth / (bsize.x + Padding.x) : CardScaleOverride.x;
                    float useScaleY = AutoScale ? ElementHeight / (bsize.y + Padding.y) : CardScaleOverride.y;
                    if (PreserveAspect)
                    {
                        var s = Math.Min(useScaleX, useScaleY);
                        useScaleX = s;
                        useScaleY = s;
                    }

                    float offsetX = ElementWidth * column;
                    float offsetY = -ElementHeight * row;
                    var position = new Vector3(offsetX, offsetY, 0);

                    // This SetParent keeps the world position, but localScale and localPosition
                    // are overwritten right after, so only the parent change has any effect.
                    card.GetGameObject().transform.SetParent(ActiveAttachPoint);
                    card.GetGameObject().transform.localScale = new Vector3(useScaleX, useScaleY, useScaleX);
                    card.GetGameObject().transform.localPosition = position - ElementStartOffset;
                }
            }
        }
    }
}
