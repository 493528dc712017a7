/*
 * Builds a CallTriggerAnimation for a card when a granted ability is removed. abilityType is
 * ignored, so every ability type plays the same trigger.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public class CallTriggerRemoveGrantAbilityAnimationFactory : MonoBehaviour, RemoveGrantAbilityAnimationFactory
    {
        public EffectAnimation CreateAnimation(EffectAnimationFactory factory, int cardId, Engine.Components.GrantableAbilityType abilityType)
        {
            CallTriggerAnimation animation = factory.CreateEffectAnimation<CallTriggerAnimation>();
            animation.CardId = cardId;
            return animation;
        }
    }
}
