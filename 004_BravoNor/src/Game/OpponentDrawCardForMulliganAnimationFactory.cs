/*
 * Builds the opponent's mulligan draw as one DrawCardsForHandAnimation holding an instant child
 * animation for each card.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Game
{
    public class OpponentDrawCardForMulliganAnimationFactory : MonoBehaviour, DrawCardForMulliganAnimationFactory, DrawCardAnimationFactory
    {
        public DrawCardsForHandAnimation CreateAnimation(EffectAnimationFactory factory, List<CardView> cards, HandView hand)
        {
            var animation = factory.CreateEffectAnimation<DrawCardsForHandAnimation>();
            // Every card is registered with the hand as about to be drawn before any child
            // animation is attached, so the hand knows the full set of incoming cards first.
            foreach (CardView card in cards)
            {
                hand.AddCardToBeDrawn(card);
            }
            foreach (CardView card in cards)
            {
                // Each card gets its own child from a separate CreateEffectAnimation call.
                var child = CreateChildAnimation(factory);
                animation.AddDrawCardAnimation(child, card, hand);
            }
            return animation;
        }

        public DrawCardAnimation CreateChildAnimation(EffectAnimationFactory factory)
        {
            var child = factory.CreateEffectAnimation<OpponentDrawCardForMulliganAnimation>();
            return child;
        }
    }
}
