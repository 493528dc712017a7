/*
 * Lays out a group of collection cards as a fixed-column grid whose card width comes from the
 * parent's width, and turns card views on or off row by row as the scrolled visible area changes.
 * AddCard, Sort and RemoveCard only edit CardsInLayoutOrder and set LayoutDirty. Positions and the
 * group's minimum height are then recomputed once, in LateUpdate or ForceLayoutUpdate, after which
 * the parent panel is laid out. For visibility, OnVisibilityChanged runs first to find the visible
 * row range, then RelinquishInvisibleObjects, then AcquireVisibleObjects. Taps on a card view are
 * forwarded through the group's signals, identified by the card's CardViewId.
 */
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.DeckEditor;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.UI
{
    /// <summary>
    /// Each card gets a holder GameObject under the group, and that holder carries its grid
    /// position; the pooled frame view is made a child of the holder.
    /// </summary>
    public class CardGroupView : MonoBehaviour, VerticalVisibilityHandler
    {
        /// <summary>
        /// Card height is card width divided by this, so a card 235 wide is about 164.5 tall.
        /// </summary>
        private const float CARD_ASPECT_RATIO = 1.428571f;

        public CollectionCardFrameViewPool CardPool;
        public CardCollectionPanelView ParentPanel;

        /// <summary>
        /// Cards per row; CalcCardSize, GetRowCount and LayoutCards all divide by it, so it must be
        /// above zero.
        /// </summary>
        public int Columns;
        public int ColumnSpacing;
        public int RowSpacing;
        /// <summary>
        /// When set, LayoutSelf adds one extra card height of empty space below the last row.
        /// </summary>
        public bool AddGutter;

        /// <summary>
        /// Dispatches the group and the tapped card's CardViewId, not its CardId.
        /// </summary>
        public Signal<CardGroupView, int> OnCardTapped = new Signal<CardGroupView, int>();
        public Signal<CardGroupView, int, CollectionCardButtonUnderlayView.ButtonStyleType> OnCardButtonTapped =
            new Signal<CardGroupView, int, CollectionCardButtonUnderlayView.ButtonStyleType>();

        public LayoutElement LayoutElement;

        /// <summary>
        /// Static, so view ids are handed out from one increasing counter shared by every
        /// CardGroupView instance, and adding the same CardId twice still gives two distinct view
        /// ids.
        /// </summary>
        private static int NextCardId;


        /// <summary>
        /// Per-card record: CardId is the caller's id, used for sorting and for the automation id;
        /// CardViewId is this group's own handle; Visible records what SetRowVisibility last set.
        /// </summary>
        private class CardHolder
        {
            public int CardViewId;
            public int CardId;
            public GameObject HolderGameObject;
            public CollectionCardFrameViewConfiguration CardConfiguration;
            public CollectionCardFrameView CardView;
            public bool Visible;
        }

        /// <summary>
        /// Starts true, so the first LateUpdate lays out even before any card is added.
        /// </summary>
        private bool LayoutDirty = true;
        private readonly List<CardHolder> CardsInLayoutOrder = new List<CardHolder>();

        public static CardGroupView CreateCardGroupView(CardCollectionPanelView parent,
            CollectionCardFrameViewPool cardPool,
            int columns,
            int columnSpacing,
            int rowSpacing,
            bool addGutter)
        {
            var go = new GameObject("CardGroup");
            go.AddComponent<RectTransform>();

            var cardGroupView = go.AddComponent<CardGroupView>();
            cardGroupView.Columns = columns;
            cardGroupView.ColumnSpacing = columnSpacing;
            cardGroupView.RowSpacing = rowSpacing;
            cardGroupView.AddGutter = addGutter;
            cardGroupView.ParentPanel = parent;
            cardGroupView.CardPool = cardPool;
            cardGroupView.LayoutElement = go.AddComponent<LayoutElement>();

            return cardGroupView;
        }

        #region visibility timing

        /// <summary>
        /// Inclusive row range found by OnVisibilityChanged; both are rowCount + 1 when no row
        /// overlaps the visible area.
        /// </summary>
        private int FirstVisibleRow;
        private int LastVisibleRow;

        /// <summary>
        /// Rows are measured downward from the group's top, where row r spans r * (height +
        /// RowSpacing) to that plus height. With height 100 and RowSpacing 10, row 2 spans 220 to
        /// 320 and counts as visible when visibilityTop &lt; 320 and visibilityBottom &gt; 220, so
        /// a partly shown row counts.
        /// </summary>
        public void OnVisibilityChanged(float visibilityTop, float visibilityBottom)
        {
            var cardSize = CalcCardSize();
            var rowCount = GetRowCount();

            // These past-the-end defaults matter when nothing overlaps: RelinquishInvisibleObjects
            // then hides every row, and AcquireVisibleObjects gets a single row past the list that
            // touches no card.
            FirstVisibleRow = rowCount + 1;
            LastVisibleRow = rowCount + 1;
            var foundFirst = false;

            for (var row = 0; row < rowCount; row++)
            {
                var rowTop = row * (cardSize.y + RowSpacing);
                var rowBottom = rowTop + cardSize.y;

                var isVisible = rowTop < visibilityBottom && rowBottom > visibilityTop;
                if (isVisible)
                {
                    LastVisibleRow = row;
                    if (!foundFirst)
                    {
                        FirstVisibleRow = row;
                        foundFirst = true;
                    }
                }
                else if (foundFirst)
                {
                    // we have found a non-visible row after we found visible
                    // rows, so we've found all the visible ones
                    break;
                }
            }
        }

        // we want to clear stuff BEFORE we add new stuff,
        // so recycled views stay recycled.
        public void RelinquishInvisibleObjects()
        {
            // Hides the rows before FirstVisibleRow and the rows after LastVisibleRow; only
            // OnVisibilityChanged moves those bounds.
            var rowCount = GetRowCount();
            for (var row = 0; row < FirstVisibleRow; row++)
            {
                SetRowVisibility(row, false);
            }
            for (var row = LastVisibleRow + 1; row < rowCount; row++)
            {
                SetRowVisibility(row, false);
            }
        }

        public void AcquireVisibleObjects()
        {
            for (var row = FirstVisibleRow; row <= LastVisibleRow; row++)
            {
                SetRowVisibility(row, true);
            }
        }

        private void SetRowVisibility(int row, bool visibility)
        {
            // Row r covers list indices from r * Columns for up to Columns entries, and the Count
            // check stops at a short last row; for example, 9 cards in 4 columns give row 2 only
            // index 8.
            var first = row * Columns;
            for (var card = first; card < first + Columns && card < CardsInLayoutOrder.Count; card++)
            {
                var cardHolder = CardsInLayoutOrder[card];
                cardHolder.Visible = visibility;
                // SetActive is only called when the active state actually differs.
                if (cardHolder.Visible != cardHolder.CardView.gameObject.activeSelf)
                {
                    cardHolder.CardView.gameObject.SetActive(cardHolder.Visible);
                }
            }
        }

        #endregion

        #region card pool interactions

        /// <summary>
        /// The listeners capture this holder, so a tap reports the holder's CardViewId; SetParent
        /// with worldPositionStays false keeps the view's local layout under the holder.
        /// </summary>
        private void SetCardFromPool(CardHolder card)
        {
            var cardView = CardPool.GetCardFrameView();
            cardView.transform.SetParent(card.HolderGameObject.transform, false);
            cardView.OnCardTapped.AddListener(() => HandleCardTapped(card));
            cardView.OnCardButtonTapped.AddListener((buttonId) => HandleCardButtonTapped(card, buttonId));

            card.CardConfiguration.Apply(cardView);
            card.CardView = cardView;
        }

        private void ReturnCardToPool(CardHolder card)
        {
            // ClearListeners runs before the view is handed back, and the reference is nulled so
            // later calls see the holder as having no view.
            card.CardView.ClearListeners();
            CardPool.ReturnCardFrameView(card.CardView);
            card.CardView = null;
        }

        #endregion

        #region event forwards

        private void HandleCardTapped(CardHolder card)
        {
            OnCardTapped.Dispatch(this, card.CardViewId);
        }

        private void HandleCardButtonTapped(CardHolder card, CollectionCardButtonUnderlayView.ButtonStyleType buttonId)
        {
            OnCardButtonTapped.Dispatch(this, card.CardViewId, buttonId);
        }

        #endregion

        /// <summary>
        /// queues up the card to be added.  The layout won't update
        /// until either ForceLayoutUpdate is called or
        /// the next LateUpdate (after all the Finds have run)
        /// </summary>
        public int AddCard(CollectionCardFrameViewConfiguration config, int cardId)
        {
            // The view is taken from the pool at once, with Visible false; SetRowVisibility
            // decides later whether its GameObject is active.
            var cardHolder = new CardHolder
            {
                CardView = null, // null until its representation is built
                CardConfiguration = config,
                HolderGameObject = CreateCardHolderGameObject(),
                Visible = false,
                CardViewId = NextCardId,
                CardId = cardId
            };
            // The automation id uses the caller's cardId, so two holders for the same card share
            // it.
            cardHolder.HolderGameObject.AddComponent<AutomationFindable>().AutomationId = $"card_{cardId}";

            CardsInLayoutOrder.Add(cardHolder);
            LayoutDirty = true;
            NextCardId++;

            SetCardFromPool(cardHolder);
            return cardHolder.CardViewId;
        }

        /// <summary>
        /// this just applies the sorter properly, though we'll need to
        /// call RegenerateContents at one point to have the rebuilt
        /// shows up corerctly
        /// </summary>
        public void Sort(DeckEditorCardSorter sorter)
        {
            // List.Sort is not stable, so cards the sorter rates equal may change order between
            // calls; only the list order changes here, and positions follow at the next layout
            // pass.
            CardsInLayoutOrder.Sort((x, y) => SortSomeCards(sorter, x, y));
            LayoutDirty = true;
        }

        private int SortSomeCards(DeckEditorCardSorter sorter, CardHolder x, CardHolder y)
        {
            return sorter.Compare(x.CardId, y.CardId);
        }

        public int GetCardCount()
        {
            return CardsInLayoutOrder.Count;
        }

        public bool IsCardViewIdVisible(int cardViewId)
        {
            // OwnsCard is checked first because FindCardHolder returns null for an unknown id.
            return OwnsCard(cardViewId) && FindCardHolder(cardViewId).Visible;
        }

        public int GetCardViewIdByIndex(int index)
        {
            return CardsInLayoutOrder[index].CardViewId;
        }

        public int GetCardIndexByViewId(int cardViewId)
        {
            // Returns -1 when the id is not in this group.
            return CardsInLayoutOrder.FindIndex(arg => arg.CardViewId == cardViewId);
        }

        /// <summary>
        /// Lays out the interface, using the set column count and spacing.
        /// </summary>
        public void ForceLayoutUpdate()
        {
            UpdateLayoutIfDirty();
        }

        public void LateUpdate()
        {
            // if we have something queued to layout, do it
            // this comes after all the finds are done, and
            // right before the gui updates
            UpdateLayoutIfDirty();
        }

        /// <summary>
        /// LateUpdate and ForceLayoutUpdate share this method, so a forced layout makes the
        /// following LateUpdate a no-op unless something sets LayoutDirty again.
        /// </summary>
        private void UpdateLayoutIfDirty()
        {
            if (LayoutDirty)
            {
                UpdateLayout();
                // this is correct: the update makes us clean
                LayoutDirty = false;
            }
        }

        /// <summary>
        /// Cards are placed first, then the group's minHeight is set, and only then is the parent
        /// asked to lay out, so it sees the new height.
        /// </summary>
        private void UpdateLayout()
        {
            LayoutCards();
            LayoutSelf();
            ParentPanel.ForceLayout();
        }

        private void LayoutCards()
        {
            var cardSize = CalcCardSize();
            for (var i = 0; i < CardsInLayoutOrder.Count; i++)
            {
                // Index to grid: with 4 columns, index 6 is row 1, column 2, placed at x = 2 *
                // (width + ColumnSpacing) and y = -(height + RowSpacing); y goes negative because
                // holders are anchored and pivoted at the top-left.
                var row = i / Columns;
                var column = i % Columns;
                var cardHolder = CardsInLayoutOrder[i];
                var rectTransform = cardHolder.HolderGameObject.GetComponent<RectTransform>();

                var x = column * (cardSize.x + ColumnSpacing);
                var y = -row * (cardSize.y + RowSpacing);

                rectTransform.anchoredPosition = new Vector2(x, y);
            }
        }

        private void LayoutSelf()
        {
            var cardSize = CalcCardSize();
            var rowCount = GetRowCount();

            var cardHeight = cardSize.y;
            // Rows plus the gaps between them: 3 rows of 164.5 with RowSpacing 10 give 513.5, and
            // AddGutter adds one more 164.5.
            var cardTotalHeight = rowCount * cardHeight + RowSpacing * (rowCount - 1);

            var gutterHeight = AddGutter ? cardSize.y : 0;

            LayoutElement.minHeight = cardTotalHeight + gutterHeight;
        }

        public void PopCardToFront(int cardViewId)
        {
            if (!OwnsCard(cardViewId)) return;

            var holder = FindCardHolder(cardViewId);
            // SetAsLastSibling makes the holder draw after its siblings, so it appears above them;
            // unknown ids are ignored.
            holder.HolderGameObject.transform.SetAsLastSibling();
        }

        public GameObject GetCardHolder(int cardViewId)
        {
            return OwnsCard(cardViewId) ? FindCardHolder(cardViewId).HolderGameObject : null;
        }

        public CollectionCardFrameViewConfiguration GetViewConfiguration(int cardViewId)
        {
            return FindCardHolder(cardViewId).CardConfiguration;
        }

        public void SetViewConfiguration(int cardViewId, CollectionCardFrameViewConfiguration viewConfig)
        {
            var holder = FindCardHolder(cardViewId);
            holder.CardConfiguration = viewConfig;
            // The configuration is always stored, and it is applied at once only if a view is
            // attached.
            if (holder.CardView != null)
            {
                viewConfig.Apply(holder.CardView);
            }
        }

        public CollectionCardFrameView GetCardFrameView(int cardViewId)
        {
            return OwnsCard(cardViewId) ? FindCardHolder(cardViewId).CardView : null;
        }

        #region layout utilities

        private GameObject CreateCardHolderGameObject()
        {
            var go = new GameObject("CardHolder");

            var rectTransform = go.AddComponent<RectTransform>();
            // A top-left pivot and anchors make the anchoredPosition set in LayoutCards the card's
            // top-left corner, measured from the group's top-left; the size comes from the parent
            // width at creation.
            rectTransform.pivot = new Vector2(0, 1);
            rectTransform.anchorMin = new Vector2(0, 1);
            rectTransform.anchorMax = new Vector2(0, 1);
            rectTransform.sizeDelta = CalcCardSize();

            go.transform.SetParent(transform, false);

            return go;
        }

        private int GetRowCount()
        {
            // Ceiling division: 9 cards in 4 columns give (8 / 4) + 1 = 3 rows, 8 cards give 2,
            // and no cards give 0.
            return CardsInLayoutOrder.Count > 0 ? (CardsInLayoutOrder.Count - 1) / Columns + 1 : 0;
        }

        private float GetParentWidth()
        {
            // The cast requires the parent to be a RectTransform and throws InvalidCastException
            // otherwise.
            return ((RectTransform)transform.parent.transform).rect.width;
        }

        private Vector2 CalcCardSize()
        {
            // Width is split evenly after the gaps are removed: a parent 1000 wide with 4 columns
            // and spacing 20 leaves 940, so each card is 235 wide and about 164.5 tall.
            var totalColumnSpacing = ColumnSpacing * (Columns - 1);
            var parentWidth = GetParentWidth();
            var availableWidth = parentWidth - totalColumnSpacing;
            var cardWidth = availableWidth / Columns;
            var cardHeight = cardWidth / CARD_ASPECT_RATIO;

            return new Vector2(cardWidth, cardHeight);
        }

        private bool OwnsCard(int cardViewId)
        {
            return CardsInLayoutOrder.FindIndex(arg => arg.CardViewId == cardViewId) >= 0;
        }

        private CardHolder FindCardHolder(int cardViewId)
        {
            return CardsInLayoutOrder.Find(arg => arg.CardViewId == cardViewId);
        }

        #endregion

        public void CollapseAllButtonUnderlays()
        {
            for (var i = 0; i < CardsInLayoutOrder.Count; i++)
            {
                var cardHolder = CardsInLayoutOrder[i];
                // Holders that are not visible are left untouched.
                if (cardHolder.Visible)
                {
                    cardHolder.CardView.SetButtonUnderlayVisibility(false);
                }
            }
        }

        // this is only for occasions that require a high volume
        // of deletions and recreations with cards, such as
        // routine updates to a card collection 20 at a time
        public void ClearAllCardViews()
        {
            // Every view goes back to the pool and every holder is destroyed before the list is
            // emptied, so old CardViewIds no longer resolve through OwnsCard.
            for (var i = 0; i < CardsInLayoutOrder.Count; i++)
            {
                var cardHolder = CardsInLayoutOrder[i];
                ClearCardHolder(cardHolder);
            }
            CardsInLayoutOrder.Clear();
        }

        public List<int> GetAllCardViewIds()
        {
            var cardViewIds = new List<int>(CardsInLayoutOrder.Count);
            for (var i = 0; i < CardsInLayoutOrder.Count; i++)
            {
                var cardHolder = CardsInLayoutOrder[i];
                cardViewIds.Add(cardHolder.CardViewId);
            }
            return cardViewIds;
        }

        private void ClearCardHolder(CardHolder cardHolder)
        {
            // The view is handed back before Destroy, because destroying a GameObject also
            // destroys its children and the view was parented under this holder.
            if (cardHolder.CardView != null)
            {
                ReturnCardToPool(cardHolder);
            }
            // this will blow up everything attached to the CardView
            Destroy(cardHolder.HolderGameObject);
        }

        public void RemoveCard(int deckCardViewId)
        {
            var cardHolder = FindCardHolder(deckCardViewId);
            // Unknown ids are ignored; setting LayoutDirty closes the gap in the grid at the next
            // layout pass.
            if (cardHolder == null) return;
            ClearCardHolder(cardHolder);
            CardsInLayoutOrder.Remove(cardHolder);
            LayoutDirty = true;
        }
    }
}
