/*
 * Turns a tap on the hand into a CardInHandPressedSignal for the card under the tap, if there is
 * one.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Game
{
    public class PressedCardViewHandler
    {
        [Inject]
        public CardInHandPressedSignal CardInHandPressedSignal { private get; set; }

        public void HandleHandViewPressed(Vector3 tapPosition, List<CardView> cardViews)
        {
            CardView pressedCardView = null;
            // All cards are checked and the last overlapping one in list order wins, e.g.
            // overlapping cards at indices 1 and 3 give card 3.
            foreach (CardView cardView in cardViews)
            {
                if (cardView.Overlaps(tapPosition))
                {
                    pressedCardView = cardView;
                }
            }
            DispatchSignalForPressedCard(tapPosition, pressedCardView);
        }

        private void DispatchSignalForPressedCard(Vector3 tapPosition, CardView pressedCardView)
        {
            // A tap over no card dispatches nothing.
            if (pressedCardView != null)
            {
                CardInHandPressedSignal.Dispatch(pressedCardView.GetCardEntityId(), tapPosition);
            }
        }
    }
}
