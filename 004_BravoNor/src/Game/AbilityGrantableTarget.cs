/*
 * Declares a view object that builds animations for gaining and for losing an ability, each from
 * an EffectAnimationFactory and the ability type.
 */
using BravoNor.Engine.Components;

namespace BravoNor.Game
{
    public interface AbilityGrantableTarget : ViewObject
    {
        EffectAnimation CreateAbilityGrantedAnimation(EffectAnimationFactory factory, GrantableAbilityType abilityType);

        EffectAnimation CreateAbilityRemovedAnimation(EffectAnimationFactory factory, GrantableAbilityType abilityType);
    }
}
