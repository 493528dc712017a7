/*
 * Builds an effect animation from a factory, a card id and a grantable ability type.
 */
using BravoNor.Engine.Components;

namespace BravoNor.Game
{
    public interface RemoveGrantAbilityAnimationFactory
    {
        EffectAnimation CreateAnimation(EffectAnimationFactory factory, int cardId, GrantableAbilityType abilityType);
    }
}
