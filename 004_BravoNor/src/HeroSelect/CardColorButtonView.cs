/*
 * Button view that, when pressed, dispatches the card color set on it through the injected
 * ShowCardColorDescriptionSignal.
 */
using BravoNor.Common;
using BravoNor.Engine.Components;
using strange.extensions.mediation.impl;
using BravoNor.UI;
using UnityEngine;

namespace BravoNor.HeroSelect
{
    public class CardColorButtonView : View
    {
        [Inject] public ShowCardColorDescriptionSignal ShowCardColorDescriptionSignal { private get; set; }

        public CardColor Color;

        public void HandleButtonPress()
        {
            ShowCardColorDescriptionSignal.Dispatch(Color);
        }
    }
}
