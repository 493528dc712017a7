/*
 * Matches any modifier whose duration is EndOfTurn, whatever its other fields hold.
 */
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Effects;

namespace BravoNor.Engine.Utilities
{
	public class ExpiredIntModifierMatcher : IntModifierMatcher
	{
		public bool Matches( IntModifier modifier )
		{
			return EffectDuration.EndOfTurn == modifier.Duration;
		}
	}
}
