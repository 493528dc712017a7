/*
 * Keeps the card book's active page index and turns the view's navigation signals into
 * SetActivePage calls. Arrow presses step the index by one, and PageTo jumps straight to an index.
 * Rebuilds and resets pull the index back into the current page range before showing the page.
 */
using System;
using strange.extensions.mediation.impl;

namespace BravoNor.UI
{
    public class CardBookViewMediator : Mediator
    {
        [Inject]
        public CardBookView View { private get; set; }

        private int ActivePageIndex;

        public override void OnRegister()
        {
            View.PageLeftSignal.AddListener(OnPageLeft);
            View.PageRightSignal.AddListener(OnPageRight);
            View.PagesRebuiltSignal.AddListener(OnPagesRebuilt);
            View.ResetSignal.AddListener(OnReset);
            View.PageToSignal.AddListener(OnPageTo);
        }

        public override void OnRemove()
        {
            View.PageLeftSignal.RemoveListener(OnPageLeft);
            View.PageRightSignal.RemoveListener(OnPageRight);
            View.PagesRebuiltSignal.RemoveListener(OnPagesRebuilt);
            View.ResetSignal.RemoveListener(OnReset);
            View.PageToSignal.RemoveListener(OnPageTo);
        }

        private void OnPagesRebuilt()
        {
            // Clamps the index to 0 through count − 1. With 3 pages, 5 becomes 2 and −1 becomes 0;
            // with no pages it becomes −1, which SetActivePage handles by hiding both arrows.
            ActivePageIndex = Math.Max(Math.Min(View.GetPageCount() - 1, 0), Math.Min(View.GetPageCount() - 1, ActivePageIndex));
            View.SetActivePage(ActivePageIndex);
        }

        private void OnPageRight()
        {
            // The index is not bounded here; SetActivePage clamps the page it shows.
            ActivePageIndex++;
            View.SetActivePage(ActivePageIndex);
        }

        private void OnPageLeft()
        {
            ActivePageIndex--;
            View.SetActivePage(ActivePageIndex);
        }

        private void OnPageTo(int index)
        {
            ActivePageIndex = index;
            View.SetActivePage(index);
        }

        private void OnReset()
        {
            // This only lowers an index past the last page; a negative index is left for
            // SetActivePage to clamp.
            if (View.GetPageCount() <= ActivePageIndex)
            {
                ActivePageIndex = View.GetPageCount() - 1;
            }

            View.SetActivePage(ActivePageIndex);
        }
    }
}
