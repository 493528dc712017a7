/*
 * Declares an FTUE message view. It sets text, type, narrator, position and tap-to-continue
 * visibility. It shows immediately or after a delay that can be cancelled, hides, and exposes a
 * completion Signal. It also carries a telemetry event property and builds card tweens.
 */
using BravoNor.Core.Data;
using BravoNor.CopernicusEvents;
using BravoNor.Utilities;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Game
{
    public interface FTUEMessageView : ViewObject
    {
        void SetText(string text);

        void Show();

        void Show(float delay);

        void Hide();

        void CancelDelay();

        void SetType(MessageViewType type);

        void SetPosition(float x, float y);

        void SetTapToContinueIsVisible(bool isVisible);

        void SetNarrator(MessageNarrator narrator);

        Signal GetCompleteSignal();

        bool IsHidden();

        CopernicusFunnelEventsVersionThree TelemetryEvent { get; set; }

        LTDescr CreateCardTween(GameObject card, TweenFactory tweenFactory);
    }
}
