/*
 * Sets a card view's playable flag from the current input state and the cached plays for that
 * card.
 */
using System.Collections.Generic;
using BravoNor.Engine.Dtos;
using strange.extensions.context.api;
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
    public class CardPlayabilitySetter
    {
        [Inject]
        public GameInputStateHolder InputState { private get; set; }
        [Inject]
        public PlayCache PlayCache { private get; set; }

        public CardPlayabilitySetter()
        {
        }

        public void SetCardPlayability(CardView card)
        {
            // While input is NotAccepted, the card's existing flag is left as it is rather than
            // cleared.
            if (InputState.GameInputState == GameInputState.NotAccepted)
            {
                return;
            }
            if (InputState.GameInputState == GameInputState.SelectCardToPlayActive)
            {
                List<Play> plays = PlayCache.GetPlaysForCard(card.GetCardEntityId());
                // Playability only tests for a non-null list. An empty list would still count as
                // playable.
                bool isPlayable = (null != plays);
                card.SetPlayable(isPlayable);
            }
            else
            {
                // Any other accepting state, such as targeting, marks the card unplayable.
                card.SetPlayable(false);
            }
        }
    }
}
