/*
 * Declares draw animation types, with DirectlyToHand = 0, and two factories. One builds a
 * hand-draw animation for a list of cards. The other extends it with a single-card callout
 * animation for a hand.
 */
using System.Collections.Generic;

namespace BravoNor.Game
{
    public enum DrawAnimationType
    {
        DirectlyToHand,
        DrawForMulligan
    }

    public interface DrawCardAnimationFactory
    {
        DrawCardsForHandAnimation CreateAnimation(EffectAnimationFactory factory, List<CardView> cards, HandView hand);
    }

    public interface DrawCardForHandAnimationFactory : DrawCardAnimationFactory
    {
        DrawCardCalloutAnimation CreateCalloutAnimation(EffectAnimationFactory factory, CardView card, HandView hand);
    }
}
