/*
 * Strange signal whose payload is a CardInspectionOverlayConfig.
 */
using strange.extensions.signal.impl;

namespace BravoNor.CardInspection
{
    public class ShowCardInspectionOverlaySignal : Signal<CardInspectionOverlayConfig>
    {

    }
}
