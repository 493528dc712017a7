using System.Collections.Generic;

namespace BravoNor.CardInspection
{
    /// <summary>
    /// Defines input to view mediator in Inspection Screen.
    /// </summary>
    public class CardInspectionOverlayConfig
    {
        /// <summary>
        /// Card ids in browse order; InitiallyViewedCardIndex indexes this list.
        /// </summary>
        public List<int> CardsToBeViewed = new List<int>();
        public int InitiallyViewedCardIndex;
        /// <summary>
        /// When true, scrolling past either end continues from the other end.
        /// </summary>
        public bool Wrapping;
        public bool ShowCrafting;
    }
}
