/*
 * Supplies a do-nothing animation for removed granted abilities: whatever card and ability are
 * passed, it asks the given factory for a NullEffectAnimation.
 */
using BravoNor.Engine.Components;
using UnityEngine;

namespace BravoNor.Game
{
	public class NullRemoveGrantAbilityAnimationFactory : MonoBehaviour, RemoveGrantAbilityAnimationFactory
	{
		public EffectAnimation CreateAnimation(EffectAnimationFactory factory, int cardId, GrantableAbilityType abilityType)
		{
			return factory.CreateEffectAnimation<NullEffectAnimation>();
		}
	}
}
