/*
 * Pairs a player deck with its hero id, its widget view and the transform that holds the widget in
 * the selector grid. Deck id and name fall back to empty strings when DeckData is null, as it is
 * for a locked hero placeholder. The setters and transform methods do nothing when their target is
 * missing. Type, IsInDeletionState and SetHeroIcon require DeckWidgetView to be set.
 */
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.UI;
using UnityEngine;

namespace BravoNor.DeckEditor.Selector
{
    public class DeckSelectionItem
    {
        public PlayerDeck DeckData;
        public string HeroId;
        public DeckWidgetView DeckWidgetView;
        public Transform ParentTransform;

        public string DeckId
        {
            get { return DeckData == null ? string.Empty : DeckData.Id; }
        }

        public string DeckName
        {
            get { return DeckData == null ? string.Empty : DeckData.Name; }
        }

        public DeckSelectorType Type
        {
            get { return DeckWidgetView.State; }
        }

        public bool IsInDeletionState
        {
            // Deletion state is read from whether the widget's delete button is active, not from a
            // stored flag.
            get { return DeckWidgetView.DeleteButton.gameObject.activeSelf; }
        }

        public DeckSelectionItem()
        {
            DeckData = null;
            HeroId = string.Empty;
        }

        public void SetHeroIcon(Sprite heroSprite)
        {
            DeckWidgetView.SetHeroIcon(heroSprite);
        }

        public void SetDeckLabelText(string deckName)
        {
            if (DeckWidgetView == null)
            {
                return;
            }
            
            DeckWidgetView.SetDeckLabelText(deckName);
        }

        public void SetDeleteState(bool isInDeleteState)
        {
            if (DeckWidgetView == null)
            {
                return;
            }
            
            DeckWidgetView.SetDeleteState(isInDeleteState);
        }

        /// <summary>
        /// Ordering and destruction act on ParentTransform and its GameObject rather than on the
        /// widget view itself.
        /// </summary>
        public void SetAsFirstSibling()
        {
            if (ParentTransform == null)
            {
                return;
            }
            
            ParentTransform.SetAsFirstSibling();
        }

        public void SetSiblingIndex(int index)
        {
            if (ParentTransform == null)
            {
                return;
            }
            
            ParentTransform.SetSiblingIndex(index);
        }

        public void DestroyItem()
        {
            if (ParentTransform == null)
            {
                return;
            }
            
            Object.Destroy(ParentTransform.gameObject);
        }
    }
}
