using System;
using BravoNor.UI;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.DeckEditor
{
    /// <summary>
    /// Flies a card frame view on the overlay canvas from a source holder to a target: a holder
    /// followed while it moves, or a fixed canvas point. The card then fades out and the callback
    /// runs.
    /// </summary>
    public class DeckEditorFlyingCardController : MonoBehaviour
    {
        private Canvas OverlayCanvas;
        private CollectionCardFrameView FlyingView;
        private RectTransform SourceTransform;
        private RectTransform TargetTransform;
        private Vector2 TargetLocation;
        private bool HasTargetLocation;
        private float FlightTime;
        private LeanTweenType FlightTweenType = LeanTweenType.linear;
        private float FadeOutTime;
        private Vector3 StartPosition;

        public void SetOverlayCanvas(Canvas canvas)
        {
            OverlayCanvas = canvas;
        }

        public DeckEditorFlyingCardController SetSourceCard(CollectionCardFrameView flyingView, RectTransform sourceTransform)
        {
            FlyingView = flyingView;
            SourceTransform = sourceTransform;
            return this;
        }

        public DeckEditorFlyingCardController TrackTargetCardHolder(RectTransform targetTransform)
        {
            TargetTransform = targetTransform;
            HasTargetLocation = false;
            return this;
        }

        public void TrackSpecificTarget(Vector2 canvasLocation)
        {
            TargetLocation = canvasLocation;
            HasTargetLocation = true;
            TargetTransform = null;
        }

        public DeckEditorFlyingCardController SetFlightStyle(float flightTime, LeanTweenType tweenType)
        {
            FlightTime = flightTime;
            FlightTweenType = tweenType;
            return this;
        }

        public DeckEditorFlyingCardController SetFadeOut(float fadeOutTime)
        {
            FadeOutTime = fadeOutTime;
            return this;
        }

        /// <summary>
        /// SetSourceCard must be called first, because FlyingView and SourceTransform are
        /// dereferenced without checks. With no overlay canvas, the card is parented to this
        /// controller.
        /// </summary>
        public void StartFlight(Action onFinished)
        {
            var flyingTransform = FlyingView.transform;
            // Reparenting comes before positioning, so the world position set next holds under the
            // new parent.
            flyingTransform.SetParent(OverlayCanvas != null ? OverlayCanvas.transform : transform, false);
            // The start is captured once, so the source moving later does not bend the flight.
            StartPosition = SourceTransform.position;
            flyingTransform.position = StartPosition;
            var flyingRect = flyingTransform as RectTransform;
            if (flyingRect != null)
            {
                // Copying sizeDelta keeps the card the size of the holder it leaves.
                flyingRect.sizeDelta = SourceTransform.sizeDelta;
            }

            // The tween only supplies progress from 0 to 1. FlightTime stays 0 unless
            // SetFlightStyle is called.
            var flight = TweenFactory.GetInstance().Value(gameObject, OnFlightUpdated, 0f, 1f, FlightTime);
            flight.tweenType = FlightTweenType;
            flight.onComplete += () => FadeOut(onFinished);
        }

        private void OnFlightUpdated(float progress)
        {
            // The target is read every update, so a holder that scrolls during the flight is still hit.
            FlyingView.transform.position = Vector3.Lerp(StartPosition, GetTargetPosition(), progress);
        }

        private Vector3 GetTargetPosition()
        {
            // A set location wins over a holder. With neither, TargetLocation is still zero, so
            // the card flies to position (0, 0). The start z keeps the card at its depth.
            if (HasTargetLocation || TargetTransform == null)
            {
                return new Vector3(TargetLocation.x, TargetLocation.y, StartPosition.z);
            }
            return TargetTransform.position;
        }

        private void FadeOut(Action onFinished)
        {
            var canvasGroup = FlyingView.GetComponent<CanvasGroup>();
            if (canvasGroup == null)
            {
                canvasGroup = FlyingView.gameObject.AddComponent<CanvasGroup>();
            }
            var fade = TweenFactory.GetInstance().Value(gameObject, alpha => canvasGroup.alpha = alpha, 1f, 0f, FadeOutTime);
            fade.onComplete += () =>
            {
                // The pooled view is handed back fully visible.
                canvasGroup.alpha = 1f;
                // onFinished is invoked without a null check, so callers must pass one.
                onFinished();
            };
        }
    }
}
