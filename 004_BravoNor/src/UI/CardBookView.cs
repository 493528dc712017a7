/*
 * Lays out card views as a paged book. Callers add, remove or sort cards, and then BuildPages
 * splits them in list order into CardPageLayout pages of PageRows by PageColumns. Navigation is
 * not handled here; it is dispatched as signals to CardBookViewMediator, which keeps the active
 * page index and calls SetActivePage back. SetActivePage clamps the index, shows that single page
 * and updates the arrows.
 */
using System;
using System.Collections.Generic;
using BravoNor.Game;
using BravoNor.Utilities;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class CardBookView : View
    {
        public int PageRows;
        public int PageColumns;
        public bool AutoScalePageElements;
        public bool PreserveAspectRatio;
        public Vector2 ElementScaleOverride;
        public Vector2 ElementPadding;
        public GameObject LeftArrow;
        public GameObject RightArrow;
        public Transform OffscreenPageAttachPoint;

        public Signal PageLeftSignal = new Signal();
        public Signal PageRightSignal = new Signal();
        public Signal PagesRebuiltSignal = new Signal();
        public Signal<int> PageToSignal = new Signal<int>();
        public Signal ResetSignal = new Signal();

        /// <summary>
        /// The book's own rect, given to every page as its layout bounds.
        /// </summary>
        private RectTransform PageBounds;

        /// <summary>
        /// The order of this list decides page placement and which card GetFirstOverlappingCard
        /// finds first.
        /// </summary>
        private readonly List<CardView> Cards = new List<CardView>();
        private readonly List<CardPageLayout> Pages = new List<CardPageLayout>();
        
        protected override void Awake()
        {
            PageBounds = GetComponent<RectTransform>();
        }

        public void OnPageLeft()
        {
            PageLeftSignal.Dispatch();
        }

        public void OnPageRight()
        {
            PageRightSignal.Dispatch();
        }

        public void Clear()
        {
            // Clears both lists without hiding pages or touching the card objects.
            Cards.Clear();
            Pages.Clear();
        }

        public void AddCard(CardView card)
        {
            // Duplicate adds are ignored, so each card appears at most once.
            if (!Cards.Contains(card))
            {
                Cards.Add(card);
            }
        }

        public void RemoveCard(CardView card)
        {
            Cards.Remove(card);
            // Removes only from the page holding the card; pages are not rebuilt, so call
            // BuildPages to reflow.
            foreach (CardPageLayout page in Pages)
            {
                if (page.HasCard(card))
                {
                    page.RemoveCard(card);
                    break;
                }
            }
        }

        public int GetPageCount()
        {
            return Pages.Count;
        }

        public CardView GetFirstOverlappingCard(Vector2 position)
        {
            // Returns the first card in list order, which follows the last SortCards call, whose
            // Overlaps passes, or null if none does.
            foreach (var card in Cards)
            {
                if (card.Overlaps(position))
                {
                    return card;
                }
            }

            return null;
        }

        public void SortCards(Comparison<CardView> sorter)
        {
            Cards.Sort(sorter);
        }

        public void BuildPages()
        {
            // Pages are recreated from scratch, so earlier page objects and their visibility are
            // dropped.
            Pages.Clear();

            foreach (var card in Cards)
            {
                var page = GetOpenPage();
                page.AddCard(card);
            }

            foreach (var page in Pages)
            {
                page.LayoutPage();
            }

            // The mediator reacts by clamping its index and showing a page.
            PagesRebuiltSignal.Dispatch();
        }

        public void SetActivePage(int index)
        {
            // Hiding every page first leaves only the chosen page visible.
            HidePages();

            if (GetPageCount() < 1)
            {
                SetPageArrows(false, false);
                return;
            }

            // The index is clamped to the page range: with 3 pages, 5 becomes 2 and −1 becomes 0,
            // and page 2 then shows only the left arrow.
            if (index >= GetPageCount())
            {
                index = GetPageCount() - 1;
            }

            if (index < 0)
            {
                index = 0;
            }

            Pages[index].SetVisible(true);
            Pages[index].LayoutPage();


            bool canPageLeft = index > 0;
            bool canPageRight = index < GetPageCount() - 1;
            SetPageArrows(canPageLeft, canPageRight);
        }

        private void HidePages()
        {
            foreach (var page in Pages)
            {
                page.SetVisible(false);
            }
        }

        private void SetPageArrows(bool canPageLeft, bool canPageRight)
        {
            LeftArrow.SetActive(canPageLeft);
            RightArrow.SetActive(canPageRight);
        }

        private CardPageLayout GetOpenPage()
        {
            var lastPageIndex = Pages.Count - 1;
            // A new page starts when there is none yet or the last one reports Full, so pages fill
            // one at a time in card order.
            if (lastPageIndex < 0 || Pages[lastPageIndex].Full)
            {
                return AddPage();
            }

            return Pages[lastPageIndex];
        }

        private CardPageLayout AddPage()
        {
            CardPageLayout page = new CardPageLayout()
            {
                AutoScale = AutoScalePageElements,
                PreserveAspect = PreserveAspectRatio,
                Rows = PageRows,
                Columns = PageColumns,
                PageBounds = PageBounds,
                HidePoint = OffscreenPageAttachPoint,
                Padding = ElementPadding
            };

            // Called once per page as it is created, before any cards are added.
            page.CalcExtents();
            Pages.Add(page);
            return page;
        }

        public void Reset()
        {
            // Rebuilds before signalling, so the mediator's OnReset sees the new page count.
            BuildPages();
            ResetSignal.Dispatch();
        }

        public void PageTo(CardView cardView)
        {
            for (int index = 0; index < Pages.Count; index++)
            {
                var page = Pages[index];
                // Dispatches the index of the first page holding the card; nothing is dispatched
                // if no page has it.
                if (page.HasCard(cardView))
                {
                    PageToSignal.Dispatch(index);
                    break;
                }
            }
        }
    }
}
