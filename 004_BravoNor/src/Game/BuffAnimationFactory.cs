/*
 * Declares a precacheable factory that builds a card's buff animation from attack and health
 * deltas, with a LocalCardChecker passed in.
 */
using BravoNor.Common;

namespace BravoNor.Game
{
    public interface BuffAnimationFactory : PrecacheableResource
    {
        EffectAnimation CreateBuffAnimation(
            EffectAnimationFactory factory,
            LocalCardChecker localCardChecker,
            CardView card,
            int attackDelta,
            int healthDelta);
    }
}
