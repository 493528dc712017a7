/*
 * Animates a copy of a card flying from its holder in the deck editor to another card holder or to
 * a point on the canvas. A caller first captures the source card, which records its rect, its
 * width and its view configuration. It then captures either a target card or an arbitrary
 * location, and finally calls StartFlight. StartFlight takes a frame view from the shared pool and
 * styles it with the captured configuration. It hands the view to one flight controller, which the
 * constructor creates as a child of the editor view, and the view goes back to the pool when the
 * flight ends.
 */
using BravoNor.UI;
using UnityEngine;

namespace BravoNor.DeckEditor
{
    public class DeckEditorFlyingCardStarter
    {
        private readonly DeckEditorView DeckEditorView;
        private readonly CollectionCardFrameViewPool CollectionCardFrameViewPool;

        private CollectionCardFrameViewConfiguration ViewConfiguration;

        private RectTransform SourceRectTransform;
        private RectTransform TargetRectTransform;

        private readonly DeckEditorFlyingCardController FlightController;
        /// <summary>
        /// Set only by CaptureSourceCard and read by CaptureArbitraryLocation. Capture the source
        /// first, or the half-width offset uses a stale value or zero.
        /// </summary>
        private float CapturedSourceCardWidth;

        public DeckEditorFlyingCardStarter(DeckEditorView deckEditorView, CollectionCardFrameViewPool collectionCardFrameViewPool)
        {
            DeckEditorView = deckEditorView;
            CollectionCardFrameViewPool = collectionCardFrameViewPool;

            FlightController = CreateNewDeckEditorFlyingCardController();
        }

        public void CaptureSourceCard(int sourceCardViewId)
        {
            var sourceCardGroupView = DeckEditorView.CardScreenPanelManager.GetCardGroupView(sourceCardViewId);
            SourceRectTransform = sourceCardGroupView.GetCardHolder(sourceCardViewId).GetComponent<RectTransform>();
            CapturedSourceCardWidth = SourceRectTransform.sizeDelta.x;
            
            ViewConfiguration = sourceCardGroupView.GetViewConfiguration(sourceCardViewId);
            // The flying card is drawn enabled and without a count badge, whatever state the
            // source card was in.
            ViewConfiguration.Disabled = false;
            ViewConfiguration.ShowCount = false;
        }

        public void CaptureTargetCard(int targetCardViewId)
        {
            var targetCardGroupView = DeckEditorView.CardScreenPanelManager.GetCardGroupView(targetCardViewId);
            TargetRectTransform = targetCardGroupView.GetCardHolder(targetCardViewId).GetComponent<RectTransform>();
            // The controller follows the holder's RectTransform rather than a fixed point.
            FlightController.TrackTargetCardHolder(TargetRectTransform);
        }

        public void CaptureArbitraryLocation(Vector2 canvasLocation)
        {
            // Shifts x left by half the source card's width and keeps y unchanged. For example,
            // location (500, 300) with a 200-wide source gives a target of (400, 300).
            var targetLocation = new Vector2(canvasLocation.x - CapturedSourceCardWidth / 2, canvasLocation.y);
            FlightController.TrackSpecificTarget(targetLocation);
        }

        public void StartFlight(float flightTime, float fadeOutTime, LeanTweenType tweenType)
        {
            var flyingCardView = CollectionCardFrameViewPool.GetCardFrameView();
            ViewConfiguration.Apply(flyingCardView);

            FlightController
                .SetSourceCard(flyingCardView, SourceRectTransform)
                .SetFlightStyle(flightTime, tweenType)
                .SetFadeOut(fadeOutTime);
            // The lambda captures this particular pooled view, so each flight returns its own
            // frame when it finishes.
            FlightController.StartFlight(() => CleanUpCardFlight(flyingCardView));
        }

        private DeckEditorFlyingCardController CreateNewDeckEditorFlyingCardController()
        {
            var overlayObjectForFlightController = new GameObject("FlightController");
            // Passing false keeps the new object's local transform instead of preserving its world
            // position.
            overlayObjectForFlightController.transform.SetParent(DeckEditorView.gameObject.transform, false);
            
            var controller = overlayObjectForFlightController.AddComponent<DeckEditorFlyingCardController>();
            
            // The overlay canvas is the nearest Canvas above the editor view.
            var canvas = DeckEditorView.GetComponentInParent<Canvas>();
            controller.SetOverlayCanvas(canvas);

            return controller;
        }

        private void CleanUpCardFlight(CollectionCardFrameView flyingView)
        {
            CollectionCardFrameViewPool.ReturnCardFrameView(flyingView);
            // Returned views are deactivated right after being returned, so the used frame
            // disappears from the screen.
            CollectionCardFrameViewPool.DeactivateReturnedCards();
        }
    }
}
