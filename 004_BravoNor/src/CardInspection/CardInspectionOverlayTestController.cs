/*
 * Editor helper that, half a second after Start, opens the inspection overlay on every card id
 * from CardDataProvider, starting at InitialCardIndex with wrapping and crafting enabled; the same
 * opening can be run from the component's context menu.
 */
using System.Collections;
using System.Collections.Generic;
using BravoNor.Core.Utilities;
using UnityEngine;

namespace BravoNor.CardInspection
{
    /// <summary>
    /// Useful when opening Inspection Screen directly in Unity editor, to populate it with a specific card.
    /// </summary>
    public class CardInspectionOverlayTestController : strange.extensions.mediation.impl.View
    {
        // Exposed via Inspector
        public CardInspectionOverlayView CardInspectionOverlayView;
        public int InitialCardIndex;

        public CardInspectionOverlayTestController()
        {
        }

        [Inject]
        public CardDataProvider CardDataProvider { private get; set; }

        [ContextMenu("Open Overlay")]
        private void OpenOverlay()
        {
            // Unity's overloaded bool check treats an unassigned or destroyed view as false, so
            // nothing opens.
            if (!CardInspectionOverlayView)
            {
                return;
            }

            CardInspectionOverlayConfig config = new CardInspectionOverlayConfig();
            CardDataProvider.GetAllCardIds(config.CardsToBeViewed);
            config.Wrapping = true;
            // InitialCardIndex is used as given; if it falls outside the card list, the mediator
            // leaves the center panel empty.
            config.InitiallyViewedCardIndex = InitialCardIndex;
            config.ShowCrafting = true;
            CardInspectionOverlayView.Configure(config);
        }

        protected override void Start()
        {
            StartCoroutine(DelayOpenOverlay());
        }

        private IEnumerator DelayOpenOverlay()
        {
            yield return new WaitForSeconds(0.5f);
            OpenOverlay();
        }
    }
}
