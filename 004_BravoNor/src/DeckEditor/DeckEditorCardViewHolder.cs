/*
 * Records, for every card view id, which card and which screen location the view shows. It mirrors
 * the views that are created and removed through the panel manager. SetCardViewUser must be called
 * before any method that goes through the panel manager.
 */
using System.Collections.Generic;
using BravoNor.UI;

namespace BravoNor.DeckEditor
{
    public class DeckEditorCardViewHolder
    {
        /// <summary>
        /// Returned by FindViewIdForCardIdInLocation when no view matches.
        /// </summary>
        public const int INVALID_CARD_VIEW_ID = -1;
        
        private CardScreenPanelManager CardScreenPanelManager;
        
        /// <summary>
        /// Both maps are keyed by view id, and Set, Remove and both Clear overloads always update
        /// them together.
        /// </summary>
        private readonly Dictionary<int, int> CardViewIdsToCardIds = new Dictionary<int, int>();
        private readonly Dictionary<int, CardLocation> CardViewIdsToCardLocation = new Dictionary<int, CardLocation>();

        public void SetCardViewUser(CardScreenPanelManager cardScreenPanelManager)
        {
            CardScreenPanelManager = cardScreenPanelManager;
        }

        public void Clear()
        {
            CardScreenPanelManager.ClearAllCardViews();

            CardViewIdsToCardIds.Clear();
            CardViewIdsToCardLocation.Clear();
        }

        /// <summary>
        /// Clears only the given location. The panel manager reports which view ids it removed, so
        /// the maps drop exactly those ids.
        /// </summary>
        public void Clear(CardLocation location)
        {
            List<int> removedViewIds = CardScreenPanelManager.ClearCardViews(location);
            for (int i = 0; i < removedViewIds.Count; i++)
            {
                CardViewIdsToCardIds.Remove(removedViewIds[i]);
                CardViewIdsToCardLocation.Remove(removedViewIds[i]);
            }
        }

        public int AddView(int cardId, CollectionCardFrameViewConfiguration viewConfig, CardLocation cardLocation, int groupIndex)
        {
            int viewId = CardScreenPanelManager.AddCardToLocation(cardId, viewConfig, cardLocation, groupIndex);
            Set(viewId, cardId, cardLocation);
            return viewId;
        }

        public void RemoveView(int cardViewId)
        {
            CardScreenPanelManager.RemoveCardView(cardViewId);
            Remove(cardViewId);
        }

        public bool HasViewId(int viewId)
        {
            return CardViewIdsToCardIds.ContainsKey(viewId);
        }

        /// <summary>
        /// Throws KeyNotFoundException for an unknown view id, so check HasViewId first when the id
        /// may be stale.
        /// </summary>
        public int GetCardId(int viewId)
        {
            return CardViewIdsToCardIds[viewId];
        }

        public CardLocation GetLocation(int viewId)
        {
            return CardViewIdsToCardLocation[viewId];
        }

        /// <summary>
        /// Scans every view in turn and returns the first match in dictionary enumeration order.
        /// That order only matters if a card has more than one view in the same location.
        /// </summary>
        public int FindViewIdForCardIdInLocation(int cardId, CardLocation location)
        {
            foreach (KeyValuePair<int, int> viewIdCardIdPair in CardViewIdsToCardIds)
            {
                int viewId = viewIdCardIdPair.Key;
                int viewIdCardId = viewIdCardIdPair.Value;

                if (viewIdCardId == cardId)
                {
                    CardLocation viewIdLocation = CardViewIdsToCardLocation[viewId];
                    if (viewIdLocation == location)
                    {
                        return viewId;
                    }
                }
            }

            return INVALID_CARD_VIEW_ID;
        }

        private void Set(int viewId, int cardId, CardLocation cardLocation)
        {
            CardViewIdsToCardIds[viewId] = cardId;
            CardViewIdsToCardLocation[viewId] = cardLocation;
        }

        private void Remove(int viewId)
        {
            CardViewIdsToCardIds.Remove(viewId);
            CardViewIdsToCardLocation.Remove(viewId);
        }
    }
}
