using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Services
{
    /// <summary>
    /// Sends a card of the opening hand back into the deck, at random, and draws another in its
    /// place.
    /// </summary>
    public class LocalMulliganService : LocalService, MulliganService
    {
        [Inject]
        public HandModifier HandModifier { private get; set; }

        [Inject]
        public DeckModifier DeckModifier { private get; set; }

        protected override ServiceFailure Apply(Play play)
        {
            if (!(Effects.Peek() is MulliganPhaseBlockingEffect))
            {
                return ServiceFailure.NotMulliganPhase;
            }
            Entity player = Model.GetEntityById(play.PlayerId);
            if (player == null || !player.HasComponent<Mulligan>())
            {
                return ServiceFailure.WrongPlayer;
            }
            Entity card = Model.GetEntityById(play.CardId);
            // The card must be in this player's own hand.
            if (card == null || !GameStateUtils.GetHandCardsForPlayer(player.Id).Contains(card.Id))
            {
                return ServiceFailure.CardNotInHand;
            }
            // InitialDraw is removed below, so the same card cannot be sent back twice.
            if (!card.HasComponent<InitialDraw>())
            {
                return ServiceFailure.MustOnlyMulliganInitialCards;
            }

            // The deck and hand are looked up before the card leaves the hand.
            Entity deck = PlayerUtils.GetDeckEntityFromPlayer(player, Model);
            Entity hand = PlayerUtils.GetHandEntityFromPlayer(player, Model);
            card.RemoveComponent<InitialDraw>();
            HandModifier.RemoveCard(card);
            // The card goes to a random place in the deck, not to the top or bottom.
            DeckModifier.AddCardToPosition(card.Id, deck.Id, DeckPosition.Random);

            DrawCardEffect draw = Instances.Acquire<DrawCardEffect>();
            draw.TargetId = player.Id;
            draw.DeckId = deck.Id;
            draw.HandId = hand.Id;
            // The replacement draw goes to the front of the queue but is not processed here.
            Effects.InterruptQueue(draw);
            return ServiceFailure.DidNotFail;
        }
    }
}
