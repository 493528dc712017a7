/*
 * Routes taps on the mulligan screen. On register it adds the view as the local mulligan screen,
 * subscribes to the view's tap gesture and sets the speech bubble text. Each tap is converted to
 * world space and tried in a fixed order. A refresh button requests a mulligan for its card.
 * Failing that, a card opens inspection. Failing that, the done button ends the mulligan for the
 * local player.
 */
using BravoNor.Core.Utilities;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TouchScript.Gestures;
using UnityEngine;

namespace BravoNor.Game
{
    public class MulliganViewMediator : Mediator
    {
        [Inject]
        public MulliganViewComponent View { private get; set; }

        [Inject]
        public NonEntityViewMapper NonEntityViewMapper { private get; set; }

        [Inject]
        public EntityTappedSignal EntityTappedSignal { private get; set; }

        [Inject]
        public MulliganCardSignal MulliganCardSignal { private get; set; }

        [Inject]
        public EndMulliganSignal EndMulliganSignal { private get; set; }

        [Inject]
        public MulliganTextDecider TextDecider { private get; set; }

        [Inject]
        public GameModel Model { private get; set; }

        public override void OnRegister()
        {
            base.OnRegister();

            NonEntityViewMapper.AddViewObject(NonEntityViewId.LocalMulliganScreen, View);
            View.TapGesture.Tapped += TapGestureOnTapped;
            View.SetSpeechBubbleTextString(TextDecider.GetSpeechBubbleText());
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.TapGesture.Tapped -= TapGestureOnTapped;
        }

        private void TapGestureOnTapped(object sender, System.EventArgs args)
        {
            // Needs Camera.main; the tap's screen position is converted with it so it can be
            // compared with world-space card and button positions.
            Vector3 pressPosition = Camera.main.ScreenToWorldPoint(View.TapGesture.ScreenPosition);

            if (TryHandleMulligan(pressPosition))
            {
                return;
            }

            if (TryHandleCardInspection(pressPosition))
            {
                return;
            }

            TryHandleEndMulligan(pressPosition);
        }
        
        private bool TryHandleMulligan(Vector3 pressPosition)
        {
            // Buttons are checked before cards, so a tap on a refresh button that overlaps a card
            // mulligans that card and does not inspect it.
            var buttonId = View.GetCardAssociatedWithButton(pressPosition);
            
            if (buttonId != -1)
            {
                View.CardToButtonMap[buttonId].HandleTapped();
                // The entry is removed before dispatching, so this card's button can no longer be
                // hit and the same card is mulliganed at most once through this path.
                View.CardToButtonMap.Remove(buttonId);
                
                MulliganCardSignal.Dispatch(buttonId);
                return true;
            }

            return false;
        }

        private bool TryHandleCardInspection(Vector3 pressPosition)
        {
            CardView card = View.GetCardTappedAt(pressPosition);
            // A card whose entity id is -1 is ignored, and the tap falls through to the done
            // button test.
            if (card != null && card.GetCardEntityId() != -1)
            {
                EntityTappedSignal.Dispatch(new EntityGestureData { TappedEntityId = card.GetCardEntityId() });
                return true;
            }

            return false;
        }

        private void TryHandleEndMulligan(Vector3 pressPosition)
        {
            if (View.HasTappedButton(pressPosition))
            {
                View.VisualEndMulligan();
                EndMulliganSignal.Dispatch(Model.LocalPlayerId);
            }
        }
    }
}
